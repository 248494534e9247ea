/*
 * Checks that StaticData keeps its persisted game state within bounds and stores it through
 * PlayerPrefs. The areas covered are coins, spinner cost and level, spinner stats, raise-only stat
 * setters, bonus costs, unlock flags, clearing, and settings save and load. Every test starts from
 * empty PlayerPrefs, and parallel runs are switched off because StaticData and PlayerPrefs are
 * process-wide, so one test's writes would leak into another's asserts.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StaticDataTests
{
    public StaticDataTests()
    {
        // xUnit builds a new instance for each test, so this wipe runs before every test.
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void ProgressValuesKeepTheirBounds()
    {
        StaticData.Coins = 5;
        // 5 minus 10 would be -5, and the test expects the floor of 0 instead.
        StaticData.Coins -= 10;
        Assert.Equal(0, StaticData.Coins);

        // Writing 310 reads back as 300 and writing -5 reads back as 0, so the cost is held
        // between 0 and 300.
        StaticData.AddingSpinnerCost = 310;
        Assert.Equal(300, StaticData.AddingSpinnerCost);
        StaticData.AddingSpinnerCost = -5;
        Assert.Equal(0, StaticData.AddingSpinnerCost);

        // With prefs empty the level reads 1, and writing 0 still reads 1.
        Assert.Equal(1, StaticData.Lvl);
        StaticData.Lvl = 0;
        Assert.Equal(1, StaticData.Lvl);
    }

    [Fact]
    public void SpinnerZeroHasFixedStatsWhileOthersAreDrawnOnceAndKept()
    {
        int maxSpeed, grease, spinTime;
        StaticData.GetSpinnerParameters(0, out maxSpeed, out grease, out spinTime);
        Assert.Equal(new[] { 20, 20, 20 }, new[] { maxSpeed, grease, spinTime });
        // Spinner 0's fixed stats are returned without being written to prefs.
        Assert.False(PlayerPrefs.HasKey("Spinner_0_MS"));

        StaticData.GetSpinnerParameters(3, out maxSpeed, out grease, out spinTime);
        // Each stat must fall between 25 and 34 inclusive.
        Assert.All(new[] { maxSpeed, grease, spinTime }, stat => Assert.InRange(stat, 25, 34));
        int again, greaseAgain, spinTimeAgain;
        StaticData.GetSpinnerParameters(3, out again, out greaseAgain, out spinTimeAgain);
        // The second read must match the first, proving the drawn stats were stored.
        Assert.Equal(new[] { maxSpeed, grease, spinTime }, new[] { again, greaseAgain, spinTimeAgain });
    }

    [Fact]
    public void StatSettersOnlyRaiseAndGreaseIsCapped()
    {
        StaticData.SetSpinnerMaxSpeed(1, 40);
        // A lower value after a higher one must be ignored.
        StaticData.SetSpinnerMaxSpeed(1, 30);
        StaticData.SetSpinnerSpinTime(1, 50);
        StaticData.SetSpinnerSpinTime(1, 21);
        // Asking for 2000 is expected to store 1420, and the later 100 must not lower it.
        StaticData.SetSpinnerGrease(1, 2000);
        StaticData.SetSpinnerGrease(1, 100);

        int maxSpeed, grease, spinTime;
        StaticData.GetSpinnerParameters(1, out maxSpeed, out grease, out spinTime);
        Assert.Equal(new[] { 40, 1420, 50 }, new[] { maxSpeed, grease, spinTime });
    }

    [Fact]
    public void BonusCostsReadZeroUntilSet()
    {
        int maxSpeed, grease, spinTime;
        StaticData.GetSpinnerAdditionalBonusCost(4, out maxSpeed, out grease, out spinTime);
        // Bonus costs that were never set read as 0.
        Assert.Equal(new[] { 0, 0, 0 }, new[] { maxSpeed, grease, spinTime });

        StaticData.SetSpinnerAdditionalBonusCost(4, 7, 8, 9);
        StaticData.GetSpinnerAdditionalBonusCost(4, out maxSpeed, out grease, out spinTime);
        Assert.Equal(new[] { 7, 8, 9 }, new[] { maxSpeed, grease, spinTime });
    }

    [Fact]
    public void UnlocksAreKeptApartForSpinnersAndBackgrounds()
    {
        StaticData.UnlockSpinner(2);
        StaticData.UnlockBackgoround(1);

        Assert.True(StaticData.isSpinerUnlocked(2));
        // Unlocking spinner 2 and background 1 must not unlock the same index in the other list.
        Assert.False(StaticData.isSpinerUnlocked(1));
        Assert.True(StaticData.isBackgoroundUnlocked(1));
        Assert.False(StaticData.isBackgoroundUnlocked(2));
    }

    [Fact]
    public void ClearForgetsAllProgress()
    {
        StaticData.Coins = 10;
        StaticData.UnlockSpinner(2);
        StaticData.Sound = 0;

        StaticData.Clear();

        Assert.Equal(0, StaticData.Coins);
        Assert.False(StaticData.isSpinerUnlocked(2));
        // Sound returns to its default of 1 after Clear.
        Assert.Equal(1f, StaticData.Sound);
    }

    [Fact]
    public void SettingsAreSavedAndLoaded()
    {
        StaticData.SaveSettings();
        Assert.Equal(1f, PlayerPrefs.GetFloat("Sound"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Music"));

        PlayerPrefs.SetFloat("Music", 0.3f);
        StaticData.LoadSettings();
        Assert.Equal(0.3f, StaticData.Music);
        // Sound stays 1 because SaveSettings already stored that value under its key.
        Assert.Equal(1f, StaticData.Sound);
    }

    [Fact]
    public void InitMarksTheDataLoaded()
    {
        // Resetting the flag first shows that Init set it, rather than an earlier test.
        StaticData.loaded = false;
        StaticData.Init();
        Assert.True(StaticData.loaded);
    }
}
