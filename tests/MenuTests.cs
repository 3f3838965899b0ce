/*
 * Walks the menu screens with the player's commands and checks scene indices, which objects exist,
 * saved prefs and printed log lines. Each test begins from the constructor's fresh start with
 * empty prefs, so prefs set at the top of a test act as an earlier saved game. The indices the
 * tests expect are 0 for the main menu, 1 for the bike showroom, 2 for location select, 3 for
 * level select and 4 to 6 for the Greenery, Desert and Snowy races.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void EscapeOpensTheQuitPanelOrGoesOneScreenBackAndYesQuits()
    {
        Do("press Escape");
        Assert.True(Find("QuitPanel").activeSelf);
        Do("press No");
        Assert.Null(Find("QuitPanel"));
        Do("press Play", "press Select", "press Snowy");
        Assert.Equal(3, Application.loadedLevel);
        // Holding Escape across half a second of frames still moves back only one screen, from
        // level select to location select.
        Do("hold Escape", "wait 0.5", "release Escape");
        Assert.Equal(2, Application.loadedLevel);
        Do("press Snowy", "press Back");
        Assert.Equal(2, Application.loadedLevel);
        // Two Escapes go from location select through the showroom to the main menu; a third
        // Escape there opens the quit panel instead of leaving.
        Do("press Escape", "press Escape");
        Assert.Equal(0, Application.loadedLevel);
        Do("press Escape", "press Yes");
        Assert.True(Application.quit);
    }

    [Fact]
    public void ShowroomStepsThroughTheBikesAndTurnsTheOneOnShow()
    {
        Do("press Play");
        // With empty prefs the first bike shows Select rather than Buy, and there is no Previous
        // button.
        Assert.Null(Find("Previous"));
        Assert.NotNull(Find("Select"));
        Assert.Null(Find("Buy"));
        // The rotation is read before a second of frames and compared after, so the bike on show
        // must be turning.
        Quaternion before = Find("Bike1").transform.rotation;
        Do("wait 1");
        Assert.NotEqual(before, Find("Bike1").transform.rotation);
        Do("press Next");
        // Price and stat labels are compared as exact strings, spacing included, and only the
        // shown bike and its speed bar exist.
        Assert.Equal("30000", Text("bikePrice"));
        Assert.Equal("SPEED.                                   60", Text("SpeedTxt"));
        Assert.Equal("HANDLING.                                   50", Text("HandlingBarTxt"));
        Assert.Equal("BRAKING.                                   70", Text("BrakingBarTxt"));
        Assert.NotNull(Find("Bike2"));
        Assert.Null(Find("Bike1"));
        Assert.NotNull(Find("SpeedBar2"));
        Assert.Null(Find("SpeedBar1"));
        Assert.NotNull(Find("Buy"));
        Assert.Null(Find("Select"));
        Assert.NotNull(Find("Previous"));
        // Eight more Next presses move from bike 2 to bike 10, the last, which hides Next.
        for (int i = 0; i < 8; i++)
            Do("press Next");
        Assert.Equal("200000", Text("bikePrice"));
        Assert.Null(Find("Next"));
        Do("press Previous");
        Assert.Equal("150000", Text("bikePrice"));
        Assert.NotNull(Find("Next"));
    }

    [Fact]
    public void BuyingTakesTheCoinsOrShowsHowManyAreMissing()
    {
        // 35000 coins cover bike 2 at 30000 but not bike 3, whose shortfall shows as 5000, so bike
        // 3 costs 40000 and nothing is taken.
        PlayerPrefs.SetInt(GameManager.MoneyCounterKey, 35000);
        Do("press Play", "press Next", "press Next", "press Buy");
        Assert.Equal("          5000", Text("MoreMoneyNeeded"));
        Assert.Equal(35000, PlayerPrefs.GetInt(GameManager.MoneyCounterKey, 0));
        // Previous returns to bike 2 and the purchase goes through: 35000 - 30000 leaves 5000,
        // saved and shown, and the bike is flagged under its own key.
        Do("press Ok", "press Previous", "press Buy");
        Assert.Null(Find("NotEnoughMoney"));
        Assert.Equal(5000, PlayerPrefs.GetInt(GameManager.MoneyCounterKey, 0));
        Assert.Equal(1, PlayerPrefs.GetInt("IsBike2Bought?", 0));
        Assert.Equal("5000", Text("MoneyTxt"));
        Assert.NotNull(Find("Select"));
    }

    [Fact]
    public void SelectedBikeIsSavedAndDrivenInTheRace()
    {
        // Bike 3 is marked bought so Select appears; SelectedBike stores the zero-based index 2,
        // which is also its slot in BikeToPlayWith.Bike.
        PlayerPrefs.SetInt("IsBike3Bought?", 1);
        Do("press Play", "press Next", "press Next", "press Select");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedBike", 0));
        Assert.Equal(2, Application.loadedLevel);
        Do("press Greenery", "press Level1");
        Assert.Equal(4, Application.loadedLevel);
        GameObject bike = Find("MotorBike");
        Assert.Same(Find("BikeToPlayWith").GetComponent<BikeToPlayWith>().Bike[2], bike);
        Assert.Equal(140f, PlayerMovement.MaxSpeed);
        Do("wait 6");
        // After six seconds the camera sits 4 units behind the bike along z, to one decimal place.
        Assert.Equal(bike.transform.position.z - 4, Find("Main Camera").transform.position.z, 1);
    }

    [Fact]
    public void FinishedRewardedAdGivesCoinsAndOthersGiveNothing()
    {
        Do("press Play");
        Assert.NotNull(Find("WatchAd"));
        // A finished ad pays 1000 coins; Skipped and Failed answers leave the total at 1000.
        Do("press WatchAd");
        Assert.Equal(1000, PlayerPrefs.GetInt(GameManager.MoneyCounterKey, 0));
        Advertisement.answer = ShowResult.Skipped;
        Do("press WatchAd");
        Advertisement.answer = ShowResult.Failed;
        Do("press WatchAd");
        Assert.Equal(1000, PlayerPrefs.GetInt(GameManager.MoneyCounterKey, 0));
        // Marking ads as not initialised removes WatchAd within 0.1 s of frames.
        Advertisement.isInitialized = false;
        Do("wait 0.1");
        Assert.Null(Find("WatchAd"));
    }

    [Fact]
    public void LocationPicksTheRaceScene()
    {
        // Each location lands on level select and stores its race scene in UiFunctions.LocationId;
        // three Escapes return to the main menu for the next round.
        foreach ((string name, int scene) in new[] { ("Greenery", 4), ("Desert", 5), ("Snowy", 6) })
        {
            Do("press Play", "press Select", "press " + name);
            Assert.Equal(3, Application.loadedLevel);
            Assert.Equal(scene, UiFunctions.LocationId);
            Do("press Escape", "press Escape", "press Escape");
        }
    }

    [Fact]
    public void LevelSelectHidesTheLocksOfUnlockedLevelsAndStartsOnlyThose()
    {
        // With 3 levels completed Lock3 is gone and Lock4 remains, and pressing the locked Level4
        // stays on scene 3.
        PlayerPrefs.SetInt("TotalLevelCompletedNo", 3);
        Do("press Play", "press Select", "press Desert");
        Assert.Null(Find("Lock3"));
        Assert.NotNull(Find("Lock4"));
        Do("press Level4");
        Assert.Equal(3, Application.loadedLevel);
        Do("press Level3");
        // Desert level 3 loads scene 5 and sets its goals: 6 enemies, 150 seconds and a 3000
        // price, with the enemy count on the mission panel.
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal(3, GameManager.LevelNo);
        Assert.Equal(6, GameManager.NoOfEnemiesToKill);
        Assert.Equal(150, GameManager.TimeRemaining);
        Assert.Equal(3000, GameManager.LevelPrice);
        Assert.Equal("6", Text("MissionPanelEnemies"));
    }

    [Fact]
    public void OneAdListenerLivesAcrossScenesAndAFailedInterstitialShowsAUnityAd()
    {
        // Leaving and re-entering the main menu must leave a single ad listener and a single
        // analytics object.
        Do("press Play", "press Back");
        Assert.Single(Engine.Objects, o => o.name == "AdmobAdListener");
        Assert.Single(Engine.Objects, o => o.name == "GoogleAnalytics");
        // Output is cleared so the log holds only the next step's lines, and the interstitial
        // event must fire exactly once.
        Output.GetStringBuilder().Clear();
        Do("press Play");
        string log = Output.ToString();
        Assert.Contains("AdMob: interstitial shown", log);
        Assert.Single(log.Split('\n'), l => l.Contains("OnPresentScreenInterstitial() Fired."));
        Output.GetStringBuilder().Clear();
        // This direct call is expected to leave no interstitial loaded, so the next screen's
        // interstitial fails and a Unity video ad is shown instead.
        AdmobAd.Instance().ShowInterstitialAd();
        Do("press Select");
        Assert.Contains("OnFailedToReceiveAdInterstitial() Fired. Error: no interstitial loaded", Output.ToString());
        Assert.Contains("Unity Ads: video ad shown", Output.ToString());
    }

    [Fact]
    public void AnalyticsLogsTheScreens()
    {
        Do("press Play", "press WatchAd", "press Select", "press Snowy", "press Level1");
        // Substring(18) drops the 18-character "Analytics screen: " prefix.
        string[] screens = Output.ToString().Split('\n').Where(l => l.StartsWith("Analytics screen: ")).Select(l => l.Substring(18).Trim()).ToArray();
        Assert.Equal(new[] { "main menu", "Unity Ads Clicked", "Watch full ad", "playing level 1", "snowy" }, screens);
    }
}
