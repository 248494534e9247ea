using UnityEngine;
using UnityEngine.UI;
public class ImageTranslator : MonoBehaviour {

    public Sprite ruSprite;
    public Sprite enSprite;
    private Image myImage;

	// Use this for initialization
	void Start () {

        myImage = GetComponent<Image>();
        // Chosen once at start. Any system language other than Russian gets the English sprite.
        if (Application.systemLanguage == SystemLanguage.Russian)
            myImage.sprite = ruSprite;
        else
            myImage.sprite = enSprite;

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
