/*
 * Exercises the oasis planting screen, where spots are planted with seeds, grow on a timer, are
 * claimed for dates, and dates buy coin rewards. Every test clears PlayerPrefs and sets only the
 * keys it needs. It then loads the scene and clicks spots or calls the planting and reward
 * managers. Progress is read back from PlayerPrefs, so it survives a reload.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OasisTests
{
    /// <summary>
    /// ClickSpot and Tree find their objects by suffixing the same index, as in Spot2 and Tree2.
    /// </summary>
    static void ClickSpot(int index)
    {
        Play.Get<Oasis_PlantCtrl>("Spot" + index).ButtonClicked();
    }

    static string Tree(int index)
    {
        // The sprite name gives the growth stage checked by the tests: PlantHere, Growing or
        // GrownUp.
        return Play.Get<Image>("Tree" + index).sprite.name;
    }

    [Fact]
    public void ANewPlayerHas200Seeds()
    {
        PlayerPrefs.DeleteAll();
        Play.Load("Oasis");
        Assert.Equal("200", Play.Text("Seeds"));
        Assert.Equal("Plant", Play.Text("ActionText0"));
        Assert.Equal("PlantHere", Tree(0));
    }

    [Fact]
    public void PlantingSpendsASeedAndCountsDownAcrossAReload()
    {
        PlayerPrefs.DeleteAll();
        Play.Load("Oasis");
        ClickSpot(0);
        Engine.Frame();
        Assert.Equal("199", Play.Text("Seeds"));
        // 10800 seconds is three hours, so just after planting the countdown reads 02:59 and some
        // seconds.
        Assert.Matches("^02:59:[0-5][0-9]$", Play.Text("Timer0"));
        Assert.Equal(10800f, Play.Get<Slider>("GrowSlider0").maxValue);
        Assert.Equal("Growing", Tree(0));
        Assert.False(Play.Shown("ActionButton0"));

        // The reload shows that the spent seed and the running timer persist.
        Play.Load("Oasis");
        Assert.Equal("199", Play.Text("Seeds"));
        Assert.Matches("^02:59:[0-5][0-9]$", Play.Text("Timer0"));
        Assert.Equal("Growing", Tree(0));
    }

    [Fact]
    public void ARipeSpotIsClaimedForDatesAndTheNextPlantCostsMore()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("Oasis_PlantingStatus0", "P");
        // A start four hours ago and an end one hour ago put the plant past its end date, so it
        // loads ripe.
        PlayerPrefs.SetString("Oasis_StartDate0", DateTime.Now.AddHours(-4).ToString());
        PlayerPrefs.SetString("Oasis_EndDate0", DateTime.Now.AddHours(-1).ToString());
        Play.Load("Oasis");
        Engine.Frame();
        Assert.Equal("Claim", Play.Text("ActionText0"));
        Assert.Equal("GrownUp", Tree(0));

        ClickSpot(0);
        // Claiming gives 5 dates and resets the spot, and its next planting needs 2 seeds, one
        // more than the first.
        Assert.Equal("5", Play.Text("Dates"));
        Assert.Equal("Plant", Play.Text("ActionText0"));
        Assert.Equal("2", Play.Text("NeededSeeds0"));
    }

    [Fact]
    public void PlantingWithTooFewSeedsChangesNothing()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("key_nSeeds", 0);
        Play.Load("Oasis");
        ClickSpot(1);
        Engine.Frame();
        // With 0 seeds the click only shows a message, and the seed count, action text and hidden
        // timer stay as they were.
        Assert.Equal("not enough seeds", Play.Text("Message"));
        Assert.Equal("0", Play.Text("Seeds"));
        Assert.Equal("Plant", Play.Text("ActionText1"));
        Assert.False(Play.Shown("Timer1"));
    }

    [Fact]
    public void ARewardAtItsPriceTakesTheDatesGivesCoinsAndDoublesThePrice()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("key_nDates", 4);
        Play.Load("Oasis");
        Assert.False(Play.Shown("GetRewardButton"));
        // 4 dates is below the price of 5, so the reward button stays hidden while the slider
        // shows the progress.
        Assert.Equal(4f, Play.Get<Slider>("RewardSlider").value);

        Oasis_PlantingManager.Instance.addDates(1);
        Assert.True(Play.Shown("GetRewardButton"));
        // Collecting at 5 dates spends all 5, adds 5 coins and doubles the price to 10.
        Oasis_RewardsManager.instance.collectReward();
        Assert.Equal("0", Play.Text("Dates"));
        Assert.Equal(5, PlayerPrefs.GetInt("key_nCoins"));
        Assert.Equal("10", Play.Text("RewardPrice"));
        Assert.False(Play.Shown("GetRewardButton"));
        Play.Load("Oasis");
        Assert.Equal("0", Play.Text("Dates"));

        // With 0 dates, collecting only shows a message, and the coins stay at 5.
        Oasis_RewardsManager.instance.collectReward();
        Assert.Equal("Not Enough dates!!", Play.Text("Message"));
        Assert.Equal(5, PlayerPrefs.GetInt("key_nCoins"));
    }

    [Fact]
    public void ResetEmptiesASpot()
    {
        PlayerPrefs.DeleteAll();
        // One earlier planting makes this spot cost 2 seeds, taking the count from 200 to 198.
        PlayerPrefs.SetInt("Oasis_timesPlanted2", 1);
        Play.Load("Oasis");
        ClickSpot(2);
        Assert.Equal("198", Play.Text("Seeds"));

        Engine.Find("Spot2").SendMessage("resetPlantInfo");
        // resetPlantInfo is sent by name, and after a little over a second the spot is back to
        // Plant with a cost of 1.
        Engine.Run(1.1f);
        Assert.Equal("Plant", Play.Text("ActionText2"));
        Assert.Equal("1", Play.Text("NeededSeeds2"));
        Assert.Equal("PlantHere", Tree(2));
    }
}
