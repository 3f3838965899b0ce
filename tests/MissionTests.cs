/*
 * Plays races to their end states: timeout, all enemies down, a crash, pause, and the road laid
 * ahead. Time passes only through wait commands, so panel timings are checked just before and just
 * after each expected moment. Coins and level progress are read back from PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : Game
{
    [Fact]
    public void TheClockRunsOutAndTheTallyBanksTheCoins()
    {
        Do("press Play", "press Select", "press Desert", "press Level1");
        // Level 1 gives 120 seconds; the mission panel is still up at 3.9 s and gone by 4.1 s.
        Assert.Equal("120", Text("MissionPanelSeconds"));
        Do("wait 3.9");
        Assert.NotNull(Find("LevelToPlayPanel"));
        Do("wait 0.2");
        Assert.Null(Find("LevelToPlayPanel"));
        // The clock shows 9 after 110.5 more seconds, so it runs only once the panel has gone: 120
        // - 110.5 leaves about 9.5.
        Do("wait 110.5");
        Assert.Equal("9", Text("TimeText"));
        Assert.NotNull(Find("TickTickP"));
        // Nine more seconds run the clock out, showing Time Up rather than Game Over.
        Do("wait 9");
        Assert.NotNull(Find("TimeUpPanel"));
        Assert.Null(Find("GameOverPanel"));
        Output.GetStringBuilder().Clear();
        // Six more seconds replace Time Up with the tally, which banks the coins into the saved
        // total and shows an interstitial.
        Do("wait 2", "wait 4");
        Assert.Null(Find("TimeUpPanel"));
        Assert.NotNull(Find("TotalScoreP"));
        int banked = PlayerPrefs.GetInt(GameManager.MoneyCounterKey, 0);
        Assert.True(banked > 400);
        Assert.Equal(banked.ToString(), Text("TotalAllScore"));
        // TotalDistance is the race's DistanceTxt without its "m" suffix.
        Assert.Equal(Text("DistanceTxt"), Text("TotalDistance") + "m");
        Assert.Contains("AdMob: interstitial shown", Output.ToString());
        // Watching the ad on the tally doubles the banked coins, both in prefs and on screen.
        Do("press WatchAd", "wait 2");
        Assert.Equal(2 * banked, PlayerPrefs.GetInt(GameManager.MoneyCounterKey, 0));
        Assert.Equal((2 * banked).ToString(), Text("TotalAllScore"));
    }

    [Fact]
    public void AllEnemiesDownPaysThePrizeAndUnlocksTheNextLevelOnlyFromTheLastUnlocked()
    {
        Race();
        // Setting kills to the target skips the fighting; within 0.1 s the 1000 prize is scored
        // and TotalLevelCompletedNo goes from 1 to 2.
        GameManager.EnemiesKilled = GameManager.NoOfEnemiesToKill;
        Do("wait 0.1");
        Assert.Equal(1000, GameManager.Score);
        Assert.Equal("1000", Text("BonusText"));
        Assert.NotNull(Find("MissionDone"));
        Assert.Equal(2, PlayerPrefs.GetInt("TotalLevelCompletedNo", 1));
        Do("wait 2.5");
        Assert.NotNull(Find("MissionCompleteTxt"));
        // A finished mission offers Next Mission instead of Restart.
        Assert.Null(Find("RestartBtn"));
        Do("press NextMissionBtn");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Null(Find("Lock2"));

        // With 3 levels already unlocked, winning level 1 again leaves the count at 3, so progress
        // only advances from the last unlocked level.
        PlayerPrefs.SetInt("TotalLevelCompletedNo", 3);
        Do("press Escape", "press Desert", "press Level1", "wait 4.1");
        GameManager.EnemiesKilled = GameManager.NoOfEnemiesToKill;
        Do("wait 0.1");
        Assert.Equal(3, PlayerPrefs.GetInt("TotalLevelCompletedNo", 1));
    }

    [Fact]
    public void RestartMenuAndEscapeLeaveTheRace()
    {
        Race();
        // A car at the bike's own position ends the race; Restart reloads scene 5 with the clock,
        // game-over flag and mission panel reset.
        PlaceCar(Bike.transform.position.x, 0);
        Do("wait 5", "press RestartBtn");
        Assert.Equal(5, Application.loadedLevel);
        Assert.False(ScoreManager.GameOver);
        Assert.Equal(120, GameManager.TimeRemaining);
        Assert.NotNull(Find("LevelToPlayPanel"));
        // Zeroing the clock brings the end screens, whose Menu button returns to location select.
        GameManager.TimeRemaining = 0;
        Do("wait 6.5", "press Menu");
        Assert.Equal(2, Application.loadedLevel);
        // Six seconds of throttle in Greenery earn score before a crash; Escape after game over
        // goes to the showroom with an interstitial.
        Do("press Greenery", "press Level1", "wait 4.1", "hold Accelerator", "wait 6", "release Accelerator");
        Assert.Equal(4, Application.loadedLevel);
        Assert.NotEqual(0, GameManager.Score);
        PlaceCar(Bike.transform.position.x, 0);
        Do("wait 2");
        Assert.True(ScoreManager.GameOver);
        Output.GetStringBuilder().Clear();
        Do("press Escape");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("AdMob: interstitial shown", Output.ToString());
        // A new Desert race afterwards starts clean: panels gone, started, score 0.
        Do("press Select", "press Desert", "press Level1", "wait 5");
        Assert.Null(Find("LevelToPlayPanel"));
        Assert.Null(Find("GameOverPanel"));
        Assert.True(GameManager.GameStart);
        Assert.Equal("0", Text("ScoreTxt"));
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndResumeGoesOn()
    {
        Race();
        // Pause freezes bike, clock and sound over a second of frames; Resume restores volume 1
        // and the bike covers over 40 units in the next second. P and R do the same from the
        // keyboard.
        Do("press Pause");
        float z = Bike.transform.position.z;
        string clock = Text("TimeText");
        Do("wait 1");
        Assert.Equal(z, Bike.transform.position.z);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(clock, Text("TimeText"));
        Do("press Resume", "wait 1");
        Assert.True(Bike.transform.position.z > z + 40);
        Assert.Equal(1, AudioListener.volume);
        Do("press P");
        z = Bike.transform.position.z;
        Do("wait 1");
        Assert.Equal(z, Bike.transform.position.z);
        Do("press R", "wait 1");
        Assert.True(Bike.transform.position.z > z + 40);
    }

    [Fact]
    public void TheRoadIsLaidAheadAndWhatFallsBehindOrFliesTooFarIsCleared()
    {
        Race();
        // The road segment at z 0 is taken before driving so it can be checked as turned off once
        // the bike is past 900.
        GameObject first = Engine.Objects.Single(o => o.activeInHierarchy && o.name == "Road" && o.transform.position.z == 0);
        Do("hold Accelerator", "hold Fire", "wait 8");
        float z = Bike.transform.position.z;
        Assert.True(z > 900);
        Assert.False(first.activeSelf);
        Assert.Contains(Engine.Objects, o => o.activeInHierarchy && o.name == "EnvironmentActivator" && o.transform.position.z > z);
        // Bullets more than 315 ahead and traffic more than 25 behind are expected to be cleared,
        // and eight seconds of firing and driving must not end the race.
        Assert.All(Active("Bullet"), b => Assert.True(b.transform.position.z < z + 315));
        Assert.All(Active("Traffic"), c => Assert.True(c.transform.position.z > z - 25));
        Assert.False(ScoreManager.GameOver);
    }
}
