using UnityEngine;

public class BonusPanelScript : MonoBehaviour {

    public BonusType choosedBonus;
    public int choosedSpinner;

    /// <summary>
    /// Loads the panel for that bonus of that spinner.
    /// </summary>
    public void LoadPanel(BonusType bonus, int spinner)
    {
        choosedBonus = bonus;
        choosedSpinner = spinner;
    }
}
