/*
 * Sets the attached Text once at Start: ruText on a Russian system language, enText otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class TextTranslator : MonoBehaviour {
    public string ruText;
    public string enText;
    // Use this for initialization
    void Start () {
        Text textObj = GetComponent<Text>();
        if (Application.systemLanguage == SystemLanguage.Russian)       
                textObj.text = ruText;       
        else        
                textObj.text = enText;
        
    }

   
}
