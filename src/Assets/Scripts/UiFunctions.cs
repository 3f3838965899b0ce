/*
 * Handles menu buttons, in-game buttons and keys, and picks its behaviour from the loaded scene
 * index. Scene 0 is the main menu, scene 1 shows the ad buttons, scene 3 lists levels, and scenes
 * 4 to 6 are the tracks. Location buttons store the chosen track index in LocationId. LevelNo
 * later writes the level's settings into GameManager statics and loads that track. Speed buttons
 * switch PlayerMovement's mode flags, and the music setting is saved in PlayerPrefs under "music",
 * where 1 means on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UiFunctions : MonoBehaviour
{
    /// <summary>
    /// Scene index that LevelNo loads. The location buttons set it to 4, 5 or 6, and the default of
    /// 4 is the scene logged as suburb.
    /// </summary>
    public static int LocationId = 4;
    public GameObject LoadImage, QuitPanel;
    public AudioClip ButtonClick;
    /// <summary>
    /// Music caches the saved setting; Resume uses it to decide whether to restore the volume.
    /// </summary>
    private int Money, Music;
    public Text SoundTxt;
    public GameObject[] AdsButtons;
    /// <summary>
    /// Remembers that the ad buttons are already shown, so they are activated once rather than on
    /// every frame.
    /// </summary>
    private bool AdsPanel;

    /// <summary>
    /// Starts Unity Ads where supported and loads an interstitial through AdmobAd. It logs an
    /// analytics screen for the menu and the three tracks, then applies the saved music volume.
    /// </summary>
    private void Awake()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("UNITY_ADS_GAME_ID");
        }
        AdmobAd.Instance().LoadInterstitialAd();

        if (GoogleAnalytics.instance)
        {
            if (Application.loadedLevel == 0)
            {
                GoogleAnalytics.instance.LogScreen("main menu");
            }
            if (Application.loadedLevel == 4)
            {
                GoogleAnalytics.instance.LogScreen("suburb");
            }

            if (Application.loadedLevel == 5)
            {
                GoogleAnalytics.instance.LogScreen("desert");
            }
            if (Application.loadedLevel == 6)
            {
                GoogleAnalytics.instance.LogScreen("snowy");
            }
        }
        if (Application.loadedLevel == 0)
        {
            AdmobAd.Instance().LoadInterstitialAd();
            Money = PlayerPrefs.GetInt(GameManager.MoneyCounterKey, 0);

            Music = PlayerPrefs.GetInt("music", 1);
            if (Music == 1)
            {
                // The label names what the button will do, so it reads "OFF" while music is on.
                SoundTxt.text = "OFF";
                AudioListener.volume = 1;
            }
            else
            {
                SoundTxt.text = "ON";
                AudioListener.volume = 0;
            }
        }
        else
        {
            Music = PlayerPrefs.GetInt("music", 1);
            if (Music == 1)
            {
                AudioListener.volume = 1;
            }
            else
            {
                AudioListener.volume = 0;
            }
        }
    }

    private void Update()
    {
        // In scene 1 the two ad buttons are shown while a Unity ad is ready and hidden on every
        // other frame. AdsButtons needs at least two entries there.
        if (Application.loadedLevel == 1)
        {
            if (Advertisement.isInitialized && Advertisement.IsReady())
            {
                if (!AdsPanel)
                {
                    AdsPanel = true;
                    AdsButtons[0].gameObject.SetActive(true);
                    AdsButtons[1].gameObject.SetActive(true);

                }
            }
            else
            {
                AdsPanel = false;
                AdsButtons[0].gameObject.SetActive(false);
                AdsButtons[1].gameObject.SetActive(false);
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevel == 0)
            {
                this.QuitPanel.gameObject.SetActive(true);
            }

            // Scenes 1 to 3 step back one scene.
            if (Application.loadedLevel > 0 && Application.loadedLevel < 4)
            {
                LoadImage.gameObject.SetActive(true);
                Application.LoadLevel(Application.loadedLevel - 1);
            }

            // On a track, the shared statics are reset before returning to scene 1, because they
            // survive the scene load. Time scale is restored in case the game was paused.
            if (Application.loadedLevel > 3)
            {
                GameManager.Score = 0;
                GameManager.EnemiesKilled = 0;
                GameManager.GameStart = false;
                PlayerMovement.speed = 20;
                ScoreManager.GameOver = false;
                Time.timeScale = 1;
                LoadImage.gameObject.SetActive(true);
                AdmobAd.Instance().ShowInterstitialAd();
                AdmobAd.Instance().LoadInterstitialAd();
                Application.LoadLevel(1);
            }
        }

        // Time stays frozen after P is released, until R is pressed. Unlike Pause, these keys
        // leave the volume alone.
        if (Input.GetKey(KeyCode.P))
        {
            Time.timeScale = 0;
        }

        if (Input.GetKey(KeyCode.R))
        {
            Time.timeScale = 1.0f;
        }
    }

    public void BikeSelectionMenu()
    {
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd();
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        Application.LoadLevel(1);
        LoadImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Resets the same run state as leaving a track with Escape, then loads the main menu.
    /// </summary>
    public void MainMenu()
    {
        GameManager.Score = 0;
        PlayerMovement.speed = 20;
        GameManager.GameStart = false;
        Time.timeScale = 1;
        GameManager.EnemiesKilled = 0;
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        Application.LoadLevel(0);
        LoadImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Mutes all audio and freezes time. Resume undoes both.
    /// </summary>
    public void Pause()
    {
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        AudioListener.volume = 0;
        Time.timeScale = 0;
    }

    public void Resume()
    {
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd();
        Time.timeScale = 1;

        // The volume is restored only when the cached Music value is 1. Otherwise it stays at the
        // 0 that Pause set.
        if (Music == 1)
        {
            AudioListener.volume = 1;
        }
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Reads the saved setting, flips it and saves it again. For example, a stored 1 gives volume
    /// 0, a stored 0 and the label "ON".
    /// </summary>
    public void SoundsToggle()
    {
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        Music = PlayerPrefs.GetInt("music", 1);

        if (Music == 1)
        {
            SoundTxt.text = "ON";
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("music", 0);
        }
        else
        {
            SoundTxt.text = "OFF";
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("music", 1);
        }
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bikeracer");
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    public void Location()
    {
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        Application.LoadLevel(2);
        LoadImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each location button stores its track's scene index and then opens the level list, scene 3.
    /// </summary>
    public void GreenryLocation()
    {
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        LocationId = 4;
        Application.LoadLevel(3);
        LoadImage.gameObject.SetActive(true);
    }

    public void DesertLocation()
    {
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        LocationId = 5;
        Application.LoadLevel(3);
        LoadImage.gameObject.SetActive(true);
    }

    public void SnowyLocation()
    {
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd();
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        LocationId = 6;
        Application.LoadLevel(3);
        LoadImage.gameObject.SetActive(true);
    }

    public void Firing()
    {
        PlayerMovement.FireHo = true;
    }

    /// <summary>
    /// Clearing flag as well lets PlayerMovement's next step play the firing-off animation and hide
    /// the muzzle effect.
    /// </summary>
    public void FiringOff()
    {
        PlayerMovement.FireHo = false;
        PlayerMovement.flag = false;
    }

    /// <summary>
    /// Accelerating is only accepted from coast mode after the game starts, so from braking the
    /// player has to go through SpeedDown first.
    /// </summary>
    public void SpeedUp()
    {
        if (GameManager.GameStart && PlayerMovement.SpeedDec)
        {
            PlayerMovement.SpeedInc = true;
            PlayerMovement.SpeedDec = false;
            PlayerMovement.Break = false;
        }
    }

    public void SpeedDown()
    {
        PlayerMovement.SpeedDec = true;
        PlayerMovement.SpeedInc = false;
        PlayerMovement.Break = false;
    }

    /// <summary>
    /// Braking is likewise only accepted from coast mode.
    /// </summary>
    public void BreakFunction()
    {
        if (PlayerMovement.SpeedDec)
        {
            PlayerMovement.SpeedInc = false;
            PlayerMovement.SpeedDec = false;
            PlayerMovement.Break = true;
        }
    }

    /// <summary>
    /// Picks the level from the pressed button's GameObject name. Each level loads only if
    /// LevelToPlay.NoOfLevelsUnlocked is at least its number. The interstitial and click sound
    /// happen either way. For example, "Level3" with 2 levels unlocked loads nothing.
    /// </summary>
    public void LevelNo(GameObject BtnName)
    {
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd();
        GetComponent<AudioSource>().clip = ButtonClick;
        GetComponent<AudioSource>().Play();
        switch (BtnName.gameObject.name)
        {
            case "Level1":
                if (LevelToPlay.NoOfLevelsUnlocked >= 1)
                {
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("playing level 1");
                    }
                    GameManager.LevelNo = 1;
                    GameManager.NoOfEnemiesToKill = 4;
                    GameManager.TimeRemaining = 120;
                    // RestartTiming keeps the level's starting time, separate from TimeRemaining.
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 1000;
                }
                break;
            case "Level2":
                if (LevelToPlay.NoOfLevelsUnlocked >= 2)
                {
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("playing level 2");
                    }
                    GameManager.LevelNo = 2;
                    GameManager.NoOfEnemiesToKill = 5;
                    GameManager.TimeRemaining = 120;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 2000;
                }
                break;
            case "Level3":
                if (LevelToPlay.NoOfLevelsUnlocked >= 3)
                {
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("playing level 3");
                    }
                    GameManager.LevelNo = 3;
                    GameManager.NoOfEnemiesToKill = 6;
                    GameManager.TimeRemaining = 150;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 3000;
                }
                break;
            case "Level4":
                if (LevelToPlay.NoOfLevelsUnlocked >= 4)
                {
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("playing level 4");
                    }
                    GameManager.LevelNo = 4;
                    GameManager.NoOfEnemiesToKill = 8;
                    GameManager.TimeRemaining = 200;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 5000;
                }
                break;
            case "Level5":
                if (LevelToPlay.NoOfLevelsUnlocked >= 5)
                {
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("playing level 5");
                    }
                    GameManager.LevelNo = 5;
                    GameManager.NoOfEnemiesToKill = 10;
                    GameManager.TimeRemaining = 250;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 8000;
                }
                break;
            case "Level6":
                if (LevelToPlay.NoOfLevelsUnlocked >= 6)
                {
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("playing level 6");
                    }
                    GameManager.LevelNo = 6;
                    GameManager.NoOfEnemiesToKill = 12;
                    GameManager.TimeRemaining = 280;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 10000;
                }
                break;
            case "Level7":
                if (LevelToPlay.NoOfLevelsUnlocked >= 7)
                {
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("playing level 7");
                    }
                    GameManager.LevelNo = 7;
                    GameManager.NoOfEnemiesToKill = 15;
                    GameManager.TimeRemaining = 300;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 12000;
                }
                break;
            case "Level8":
                if (LevelToPlay.NoOfLevelsUnlocked >= 8)
                {
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("playing level 8");
                    }
                    GameManager.LevelNo = 8;
                    GameManager.NoOfEnemiesToKill = 18;
                    GameManager.TimeRemaining = 330;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 15000;
                }
                break;
            case "Level9":
                if (LevelToPlay.NoOfLevelsUnlocked >= 9)
                {
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("playing level 9");
                    }
                    GameManager.LevelNo = 9;
                    GameManager.NoOfEnemiesToKill = 20;
                    GameManager.TimeRemaining = 350;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 18000;
                }
                break;
            case "Level10":
                if (LevelToPlay.NoOfLevelsUnlocked >= 10)
                {
                    if (GoogleAnalytics.instance)
                    {
                        GoogleAnalytics.instance.LogScreen("playing level 10");
                    }
                    GameManager.LevelNo = 10;
                    GameManager.NoOfEnemiesToKill = 22;
                    GameManager.TimeRemaining = 350;
                    GameManager.RestartTiming = GameManager.TimeRemaining;
                    Application.LoadLevel(LocationId);
                    LoadImage.gameObject.SetActive(true);
                    GameManager.LevelPrice = 20000;
                }
                break;
            // Names not listed fall through to level-1 targets with no unlock check. The loading
            // image is not shown, and the price set is 2000.
            default:
                GameManager.LevelNo = 1;
                GameManager.NoOfEnemiesToKill = 4;
                GameManager.TimeRemaining = 120;
                GameManager.RestartTiming = GameManager.TimeRemaining;
                Application.LoadLevel(LocationId);
                GameManager.LevelPrice = 2000;
                break;
        }
    }
    /// <summary>
    /// ClickAd is set before the readiness check. If the zone is not ready, nothing is shown, no
    /// callback runs, and ClickAd stays true.
    /// </summary>
    public void ShowUnityAd(string zone = "rewardedVideo")
    {
        BikeSelection.ClickAd = true;
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Unity Ads Clicked");
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhanler;

        if (Advertisement.IsReady(zone) && Advertisement.isInitialized)
        {
            Advertisement.Show(zone, options);
            Advertisement.Initialize("UNITY_ADS_GAME_ID");
        }
    }

    /// <summary>
    /// Every result clears ClickAd. Only a finished ad gives a reward.
    /// </summary>
    void AdCallbackhanler(ShowResult optionsResult)
    {
        switch (optionsResult)
        {
            case ShowResult.Finished:
                BikeSelection.ClickAd = false;
                Debug.Log("Ad Finished. Rewarding player...");
                if (GoogleAnalytics.instance)
                {
                    GoogleAnalytics.instance.LogScreen("Watch full ad");
                }
                if (Application.loadedLevel == 1)
                {
                    // In scene 1 the reward is added to the saved money. For example, 2500 becomes
                    // 3500.
                    int money = PlayerPrefs.GetInt(GameManager.MoneyCounterKey, 0);
                    money += 1000;

                    PlayerPrefs.SetInt(GameManager.MoneyCounterKey, money);
                }
                else
                {
                    // On other scenes the reward is the GameManager.DoubleCoins flag instead of
                    // money.
                    GameManager.DoubleCoins = true;
                }
                break;
            case ShowResult.Skipped:
                BikeSelection.ClickAd = false;
                if (GoogleAnalytics.instance)
                {
                    GoogleAnalytics.instance.LogScreen("Skipped Ad");
                }
                Debug.Log("Ad Skipped");
                break;
            case ShowResult.Failed:
                BikeSelection.ClickAd = false;
                if (GoogleAnalytics.instance)
                {
                    GoogleAnalytics.instance.LogScreen("Ad Fail");
                }
                Debug.Log("Ad failed");
                break;
        }
    }

    /// <summary>
    /// Shows an interstitial and then quits.
    /// </summary>
    public void Quit()
    {
        AdmobAd.Instance().ShowInterstitialAd();
        Application.Quit();
    }
}
