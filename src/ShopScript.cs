/*
 * Runs the shop screen for spinners and backgrounds. Picking an item selects it if it is owned;
 * otherwise it is remembered as the one to buy and a buy button appears. Buying spends
 * StaticData.Coins and records the unlock. All ownership and choice state lives in StaticData, and
 * SetSpinners and SetBackgrounds redraw lockers and checkboxes from it after every change. When
 * uAds raises onVideoShow, 100 coins are added and the add-coins panel closes; that panel also
 * opens whenever a purchase cannot be paid for.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ShopScript : MonoBehaviour {

    public Text titleText;

    /// <summary>
    /// spinners, lockers and spinner_checkboxes are read with the same index, so lockers and
    /// checkboxes need at least as many entries as spinners; likewise backgrounds_checkboxes
    /// against backgrounds_lockers.
    /// </summary>
    public List<Button> spinners;
    public List<GameObject> lockers;
    public List<Image> spinner_checkboxes;
    public GameObject buyBackgroundButton;
    public GameObject buySpinnerButton;
    public List<GameObject> backgrounds_lockers;
    public List<Image> backgrounds_checkboxes;
   
    public GameObject spinnersShop;
    public GameObject backgroundsShop;

    public GameObject addCoinsPanel;
    public UnityAdsScript uAds;

    /// <summary>
    /// -1 means nothing is waiting to be bought; BuySpinner and BuyBackground return at once while
    /// it holds.
    /// </summary>
    int spinnerToBuy = -1;
    int backgroundToBuy = -1;
    ShopType choosedShop = ShopType.SpinnerShop;

    public Text spinSpeedText, greaseText, rotationtimeText, coinsText, spinnerCost;
	// Use this for initialization
	void Start () {
        for (int i = 0; i < spinners.Count; i++)
        {
            // A copy per pass, so each lambda captures its own button index rather than the loop
            // variable's final value.
            int index = i;
            spinners[index].onClick.AddListener(() => OnSpinnerChoose(index));
        }

        SetSpinners();
        SetBackgrounds();
        OnSpinnerChoose(StaticData.ChoosedSpinner);

        uAds.onVideoShow += UAds_onVideoShow;
        uAds.onVideoSkiped += UAds_onVideoSkiped;
    }

    private void UAds_onVideoSkiped()
    {
        addCoinsPanel.SetActive(false);
    }

    private void UAds_onVideoShow()
    {
        StaticData.Coins += 100;
        addCoinsPanel.SetActive(false);
    }

    public void OnSpinnerChoose(int index)
    {
        // The price rises 50 per index: index 0 costs 250, index 3 costs 400. BuySpinner charges
        // by the same formula.
        spinnerCost.text = (250 + index*50).ToString();

        if (StaticData.isSpinerUnlocked(index))
        {
            buySpinnerButton.SetActive(false);
            StaticData.ChoosedSpinner = index;
        }
        else
        {
            buySpinnerButton.SetActive(true);
            // Here spinnerToBuy changes only when a locked spinner is picked; BuySpinner clears it.
            spinnerToBuy = index;
        }

        SetSpinners();

        int maxSpeed, grease, spinTime;
        // Index 0 shows 20 for each stat unless values were stored for it; other spinners get
        // random values that are fixed on first view.
        StaticData.GetSpinnerParameters(index, out maxSpeed, out grease, out spinTime);

        spinSpeedText.text =  maxSpeed.ToString()+"/s";
        greaseText.text = grease.ToString();
        rotationtimeText.text = spinTime.ToString() + " s";
    }

    public void BuySpinner()
    {
        if (spinnerToBuy == -1)
            return;

        if (StaticData.Coins < 250 + spinnerToBuy * 50)
        {
            addCoinsPanel.SetActive(true);
            return;
        }

        StaticData.Coins -= 250 + spinnerToBuy * 50;
        // The AddingSpinnerCost setter caps it at 300, so starting from zero it stops growing
        // after 30 purchases.
        StaticData.AddingSpinnerCost += 10;

            StaticData.UnlockSpinner(spinnerToBuy);
        spinnerToBuy = -1;
        buySpinnerButton.SetActive(false);
        SetSpinners();
    }
    public void BuyBackground()
    {
        if (backgroundToBuy == -1)
            return;

        if (StaticData.Coins < 125)
        {
            addCoinsPanel.SetActive(true);
            return;
        }

        StaticData.Coins -= 125;

        StaticData.UnlockBackgoround(backgroundToBuy);
        backgroundToBuy = -1;
        buyBackgroundButton.SetActive(false);
        SetBackgrounds();
    }
    public void OnBackgroundChoose(int index)
    {
        // Set even when the background is already owned; in that case the buy button is hidden.
        backgroundToBuy = index;

        if (StaticData.isBackgoroundUnlocked(index))
        {
            buyBackgroundButton.SetActive(false);
            StaticData.ChoosedBackground = index;
        }
        else
        {
            buyBackgroundButton.SetActive(true);
        }

        SetBackgrounds();
    }

    // Update is called once per frame
    void Update () {
        // Rewritten every frame so coin changes made elsewhere, by ads or purchases, show at once.
        coinsText.text = StaticData.Coins.ToString();
    }

    void SetChoosedShop()
    {
        switch (choosedShop)
        {
            case ShopType.SpinnerShop:
                titleText.text = "Спиннер";
                spinnersShop.SetActive(true);
                backgroundsShop.SetActive(false);
                break;
            case ShopType.BackgroundShop:
                titleText.text = "Фон";
                backgroundsShop.SetActive(true);
                spinnersShop.SetActive(false);
                break;
            default:
                break;
        }
    }
    public void ChangeType()
    {
        if (choosedShop == ShopType.SpinnerShop)
            choosedShop = ShopType.BackgroundShop;
        else
            choosedShop = ShopType.SpinnerShop;

        SetChoosedShop();
    }

    public void SetSpinners()
    {
        // Marks spinner 0 as unlocked on every redraw, so the first spinner is owned from the
        // start.
        StaticData.UnlockSpinner(0);
        for (int i = 0 ; i < spinners.Count; i++)
        {
            // Sprite files are numbered from 1, so button i loads file i+1.
            spinners[i].image.sprite = Resources.Load<Sprite>("Sprites/03_screen_play/spinners/" + (i + 1).ToString());

            if (StaticData.isSpinerUnlocked(i))
                lockers[i].SetActive(false);
            else
                lockers[i].SetActive(true);

            if (StaticData.ChoosedSpinner == i)
                spinner_checkboxes[i].sprite = Resources.Load<Sprite>("Sprites/05_screen_shop/ok");
            else
                spinner_checkboxes[i].sprite = Resources.Load<Sprite>("Sprites/05_screen_shop/field_ok");
        }
    }
    public void SetBackgrounds()
    {
        StaticData.UnlockBackgoround(0);
        for (int i = 0; i < backgrounds_lockers.Count; i++)
        {
            if (StaticData.isBackgoroundUnlocked(i))
                backgrounds_lockers[i].SetActive(false);
            else
                backgrounds_lockers[i].SetActive(true);

            if (StaticData.ChoosedBackground == i)
                backgrounds_checkboxes[i].sprite = Resources.Load<Sprite>("Sprites/05_screen_shop/ok");
            else
                backgrounds_checkboxes[i].sprite = Resources.Load<Sprite>("Sprites/05_screen_shop/field_ok");
             }
    }
}
