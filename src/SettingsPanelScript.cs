/*
 * Shows and flips the sound and music settings kept in StaticData, redrawing both icons from
 * Resources after each change so they match the stored values.
 */
using UnityEngine;
using UnityEngine.UI;
public class SettingsPanelScript : MonoBehaviour {

    public Image soundIcon, musicIcon;

    // Use this for initialization
    void Start() {

        SetIcons();
    }

    // Update is called once per frame
    void Update () {

    }

    public void SetIcons()
    {
        // Any value above zero counts as on, so a stored 0.5 shows the "on" icon.
        if (StaticData.Sound > 0)
            soundIcon.sprite = Resources.Load<Sprite>("Sprites/GUI/b_sound");
        else
            soundIcon.sprite = Resources.Load<Sprite>("Sprites/GUI/b_sound_off");

        if (StaticData.Music > 0)
            musicIcon.sprite = Resources.Load<Sprite>("Sprites/GUI/b_music");
        else
            musicIcon.sprite = Resources.Load<Sprite>("Sprites/GUI/b_music_off");

    }
    public void ToogleSound()
    {
        // Toggling yields only 0 or 1, so a stored 0.5 becomes 0 on the first press.
        if (StaticData.Sound > 0)
            StaticData.Sound = 0;
        else
            StaticData.Sound = 1f;

        SetIcons();
    }
    public void ToogleMusic()
    {
        if (StaticData.Music > 0)
            StaticData.Music = 0;
        else
            StaticData.Music = 1f;

        SetIcons();
    }
}
