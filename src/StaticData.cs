/*
 * Keeps the game's persistent settings and progress as static properties backed by PlayerPrefs, so
 * every scene reads and writes the same stored values. Most getters return a default when the key
 * is missing, and most setters clamp before storing. Spinner stats live under per-index keys:
 * every spinner but the first gets random stats on first read, and the Set methods only ever raise
 * them. An unlock is recorded by the mere presence of a key. Init runs the loaders in order and
 * sets loaded last, so a true loaded means they have finished.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// хранит настройки игры, звук, фон, спиннер и т.д. 
/// </summary>
public static class StaticData
{
    
    #region audio
    /// <summary>
    /// Becomes true only at the end of Init.
    /// </summary>
    public static bool loaded = false;
    public static Dictionary<string, Sprite> Sprites;
    public static Dictionary<string, AudioClip> Audio;
    //звук и музыка
    private static float sound = 0.5f;
    private static float music = 0.5f;
    public static void Init()
    {
        LoadSprites();
        LoadAudio();
        LoadSettings();
        Load();
        loaded = true;
    }
    static public GameObject LoadPrefab(string name)
    {
        // The path is relative to a Resources folder; the result is null when no GameObject asset
        // sits at that path.
        return Resources.Load("Prefabs/" + name) as GameObject;
    }

    private static void LoadSprites()
    {
    }
    /// <summary>
    /// Read straight from PlayerPrefs each time, defaulting to 1, full volume, when no value has
    /// been saved yet.
    /// </summary>
    public static float Sound
    {
        get
        {
            if (PlayerPrefs.HasKey("Sound"))
                return PlayerPrefs.GetFloat("Sound");
            return 1.0f;
        }

        set
        {
            sound = value;
            // Each write goes to PlayerPrefs at once, so SFXController, which reads this every
            // frame, picks it up on the next frame.
            PlayerPrefs.SetFloat("Sound", value);
        }
    }
    public static float Music
    {
        get
        {
            if (PlayerPrefs.HasKey("Music"))
                return PlayerPrefs.GetFloat("Music");
            return 1.0f;
        }

        set
        {
            music = value;
            PlayerPrefs.SetFloat("Music", value);
        }
    }

    private static void LoadAudio()
    {
        string folderPath = "Sound/";
        //указываем папку с которой будем работать
        Audio = new Dictionary<string, AudioClip>();
    }

    #endregion


    #region Save System

    public static void Save()
    {
    }
    public static void SaveSettings()
    {
        // Reads through the getters, so a value that was never set is saved as 1.
        PlayerPrefs.SetFloat("Sound", StaticData.Sound);
        PlayerPrefs.SetFloat("Music", StaticData.Music);
    }

    #endregion

    #region Load System

    public static void Load()
    {
        LoadDefault();
    }
    public static void LoadSettings()
    {
        // Missing keys leave the current values untouched.
        if (PlayerPrefs.HasKey("Sound"))
            Sound = PlayerPrefs.GetFloat("Sound");
        if (PlayerPrefs.HasKey("Music"))
            Music = PlayerPrefs.GetFloat("Music");
    }
    public static void LoadDefault()
    {

    }

    #endregion

    #region Additional

    public static void Clear()                                      //метод чтоб чистить данные о прогрессе игрока
    {
        // Removes every PlayerPrefs key, so coins, unlocks, spinner stats and settings all return
        // to their getter defaults.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }
    

    #endregion

    #region Progress system

    /// <summary>
    /// Starts at 0 for a new player; PlayerPrefs keeps it between sessions.
    /// </summary>
    public static int Coins
    {
        get
        {
            if (PlayerPrefs.HasKey("Coins"))
                return PlayerPrefs.GetInt("Coins");
            return 0;
        }

        set
        {
            // A negative total is stored as 0, so subtracting a price larger than the balance
            // empties it rather than going below zero.
            if (value < 0)
                value = 0;
            PlayerPrefs.SetInt("Coins", value);
        }
    }

    public static int AddingSpinnerCost
    {
        get
        {
            if (PlayerPrefs.HasKey("AddCost"))
                return PlayerPrefs.GetInt("AddCost");
            return 0;
        }

        set
        {
            // Kept in 0..300: setting 310 stores 300.
            if (value < 0 )
                value = 0;
            if (value > 300)
                value = 300;
            PlayerPrefs.SetInt("AddCost", value);
        }
    }

    /// <summary>
    /// SpinsCount, BestSpinsCount and LvlUpSpinsCount share one pattern: default 0, with negatives
    /// stored as 0.
    /// </summary>
    public static int SpinsCount
    {
        get
        {
            if (PlayerPrefs.HasKey("SpinsCount"))
                return PlayerPrefs.GetInt("SpinsCount");
            return 0;
        }

        set
        {
            if (value < 0)
                value = 0;
            PlayerPrefs.SetInt("SpinsCount", value);
        }
    }
    public static int BestSpinsCount
    {
        get
        {
            if (PlayerPrefs.HasKey("BestSpinsCount"))
                return PlayerPrefs.GetInt("BestSpinsCount");
            return 0;
        }

        set
        {
            if (value < 0)
                value = 0;
            PlayerPrefs.SetInt("BestSpinsCount", value);
        }
    }

    public static int LvlUpSpinsCount
    {
        get
        {
            if (PlayerPrefs.HasKey("LvlUpSpinsCount"))
                return PlayerPrefs.GetInt("LvlUpSpinsCount");
            return 0;
        }

        set
        {
            if (value < 0)
                value = 0;
            PlayerPrefs.SetInt("LvlUpSpinsCount", value);
        }
    }

    public static int Lvl
    {
        get
        {
            if (PlayerPrefs.HasKey("Lvl"))
                return PlayerPrefs.GetInt("Lvl");
            return 1;
        }

        set
        {
            // The level never drops below 1, which is also its default.
            if (value < 1)
                value = 1;
            PlayerPrefs.SetInt("Lvl", value);
        }
    }

    /// <summary>
    /// The index is not checked against the number of spinners; only negatives are raised to 0.
    /// </summary>
    public static int ChoosedSpinner
    {
        get
        {
            if (PlayerPrefs.HasKey("ChoosedSpinner"))
                return PlayerPrefs.GetInt("ChoosedSpinner");
            return 0;
        }

        set
        {
            if (value < 0)
                value = 0;
            PlayerPrefs.SetInt("ChoosedSpinner", value);
        }
    }

    public static int ChoosedBackground
    {
        get
        {
            if (PlayerPrefs.HasKey("ChoosedBackground"))
                return PlayerPrefs.GetInt("ChoosedBackground");
            return 0;
        }

        set
        {
            if (value < 0)
                value = 0;
            PlayerPrefs.SetInt("ChoosedBackground", value);
        }
    }


    #endregion
    public static bool isRussian()
    {
        // Decided only by the device's system language, the same test TextTranslator and
        // ImageTranslator use.
        if (Application.systemLanguage == SystemLanguage.Russian)
            return true;
        return false;
    }

    public static void SetSpinnerAdditionalBonusCost(int spinnerIndex, int maxSpeed, int grease, int spinTime)
    {
        // Three keys per spinner, built from its index; for example, index 2 writes
        // "Spinner_2_MS_addCost".
        PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_MS_addCost", maxSpeed);
        PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_grease_addCost", grease);
        PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_spinTime_addCost", spinTime);
    }
    public static void GetSpinnerAdditionalBonusCost(int spinnerIndex, out int  maxSpeed, out int grease, out int spinTime)
    {
        // Every missing cost key yields 0.
        if (!PlayerPrefs.HasKey("Spinner_" + spinnerIndex + "_MS_addCost"))            
            maxSpeed = 0;        
        else
        maxSpeed = PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_MS_addCost");



        if (!PlayerPrefs.HasKey("Spinner_" + spinnerIndex + "_grease_addCost"))
            grease = 0;
        grease = PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_grease_addCost");
            

        if (!PlayerPrefs.HasKey("Spinner_" + spinnerIndex + "_spinTime_addCost"))
            spinTime = 0;
        else
        spinTime = PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_spinTime_addCost");

    }
    public static void GetSpinnerParameters(int spinnerIndex, out int maxSpeed, out int grease, out int spinTime)
    {
        // Spinner 0 falls back to 20 without storing anything. Other spinners roll 20 +
        // Random.Range(5,15), which is 25 to 34 because the integer overload excludes its maximum,
        // and the result is stored so later reads return the same value.
        if (!PlayerPrefs.HasKey("Spinner_" + spinnerIndex + "_MS"))
        {
            if (spinnerIndex == 0)
                maxSpeed = 20;
            else
            {
                PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_MS", 20 + Random.Range(5,15));
                maxSpeed = PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_MS");
            }
        }
        else
            maxSpeed = PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_MS");



        if (!PlayerPrefs.HasKey("Spinner_" + spinnerIndex + "_grease"))
        {
            if (spinnerIndex == 0)
                grease = 20;
            else
            {
                PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_grease", 20 + Random.Range(5, 15));
                grease = PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_grease");
            }
        }
        else
            grease = PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_grease");

        if (!PlayerPrefs.HasKey("Spinner_" + spinnerIndex + "_spinTime"))
        {
            if (spinnerIndex == 0)
                spinTime = 20;
            else
            {
                PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_spinTime", 20 + Random.Range(5, 15));
                spinTime = PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_spinTime");
            }
        }
        else
            spinTime = PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_spinTime");

    }

    public static void SetSpinnerMaxSpeed(int spinnerIndex, int maxSpeed)
    {
        // Values only ever go up: with 30 stored, 25 is ignored and 40 replaces it. When no key
        // exists and the value is 20 or less, the else branch compares against GetInt's default of
        // 0, so any positive value is stored.
        if (!PlayerPrefs.HasKey("Spinner_" + spinnerIndex + "_MS") && maxSpeed> 20)
            PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_MS", maxSpeed);
        else
        {
            if (maxSpeed > PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_MS"))
                PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_MS", maxSpeed);
        }


    }
    public static void SetSpinnerGrease(int spinnerIndex, int grease)
    {
        // Grease is capped at 1420 before the same only-higher rule as max speed applies.
        if (grease > 1420)
            grease = 1420;


        if (!PlayerPrefs.HasKey("Spinner_" + spinnerIndex + "_grease") && grease > 20)
            PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_grease", grease);
        else
        {
            if (grease > PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_grease"))
                PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_grease", grease);
        }
    }

    public static void SetSpinnerSpinTime(int spinnerIndex, int spinTime)
    {
        // Same only-higher rule as SetSpinnerMaxSpeed, with no upper cap.
        if (!PlayerPrefs.HasKey("Spinner_" + spinnerIndex + "_spinTime") && spinTime > 20)
            PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_spinTime", spinTime);
        else
        {
            if (spinTime > PlayerPrefs.GetInt("Spinner_" + spinnerIndex + "_spinTime"))
                PlayerPrefs.SetInt("Spinner_" + spinnerIndex + "_spinTime", spinTime);
        }
    }

    public static bool isSpinerUnlocked(int spinnerIndex)
    {
        // Only the key's presence matters, not its stored value, so undoing an unlock needs the
        // key deleted.
        return PlayerPrefs.HasKey("spinnerUnlocked_" + spinnerIndex);
    }
    public static void UnlockSpinner(int spinnerIndex)
    {
        // Writing the same index twice is harmless; the key simply stays present.
        PlayerPrefs.SetInt("spinnerUnlocked_" + spinnerIndex, 1);
    }

    public static bool isBackgoroundUnlocked(int backIndex)
    {
        // Same presence rule as spinner unlocks, under its own key prefix.
        return PlayerPrefs.HasKey("BackgoroundUnlocked_" + backIndex);
    }
    public static void UnlockBackgoround(int backIndex)
    {
        PlayerPrefs.SetInt("BackgoroundUnlocked_" + backIndex, 1);
    }
}
