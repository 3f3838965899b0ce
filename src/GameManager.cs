/*
 * Runs one timed mission round. Start schedules the intro delay and the periodic score sampler,
 * GameBegins starts a one-second countdown, and Update polls shared static flags every frame for
 * time running out, the kill target being reached, a game over from ScoreManager, a bonus or a
 * coin doubling. Each ending hides the pause UI and schedules GameOver, which totals FinalScore,
 * adds it to the saved money and starts Counters to animate the tallies. Static fields outlive
 * scene loads, so Restart, MainMenu and NextMission reset them before loading. LevelToPlay reads
 * the saved unlock count and hides lock overlays on unlocked level buttons.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameManager : MonoBehaviour {

	public GameObject GameOverPanel;
	public GameObject LoadImage;
	public GameObject LevelToPlayPanel;
	public GameObject BonusPanel;
	public GameObject TimeUpPanel;
	public GameObject MissionDone;
	public GameObject ScoreTxtP;
	public GameObject DistanceTxtP;
	public GameObject SpeedTxtP;
	public GameObject TotalScoreP;
	public GameObject PauseUiPanel;
	public GameObject CounterSoundP;
	public GameObject TickTickP;

	/// <summary>
	/// Guards the time-up branch so it runs once, since TimeRemaining stays 0 on every later frame.
	/// </summary>
	private bool TimeOver;
	public static bool GameStart;
	public static bool Bonus;
	public static bool DoubleCoins;



	

	public Text HighSpeedTxt;
	public Text ScoreTxt;
	public Text DistanceTxt;
	public Text TotalHighSpeed;
	public Text ScoreCountFinal;
	public Text TotalDistance;
	public Text TotalAllScore;
	public Text BonusText;
	public Text EnemiesText;
	public Text TimeText;
	public Text MissionCompleteTxt;
	public Text GameOverTxt;
	

	public Text MissionPanelSeconds;
	public Text MissionPanelEnemies;
	public Text LevelTxt;


	private int Music;
	private int HighSpeed;
	private int Distance;
	private int FinalScore;
	private int count;
	private int DisCount;
	private int HighSpeedCount;
	private int FinalCount;
	private int ScoreCount;
	private int ModeScore;
	private int ModeHigh;
	private int ModeDis;
	private int ModeFinal;
	public static int Score;
	public static int BonusScore;
	public static int EnemiesKilled;
	public static int RestartTiming;
	public static int LevelPrice;
	/// <summary>
	/// PlayerPrefs key for accumulated money; both GameOver and the DoubleCoins branch add to it.
	/// </summary>
	public static string MoneyCounterKey = "TotalMoney";

	/// <summary>
	/// These statics persist across LoadLevel, so 1, 12 and 220 are only the values before other
	/// code changes them.
	/// </summary>
	public static int LevelNo = 1;
	public static int NoOfEnemiesToKill = 12;
	public static int TimeRemaining = 220;

	public Button NextMissionBtn;
	public Button RestartBtn;
	public AudioClip MissionDoneSound;
	public AudioClip LabelsSound;


	/// <summary>
	/// Makes the ScoreManager.GameOver branch fire only once per scene.
	/// </summary>
	private bool GameOverCond = true;

	private bool TickTick = true;
	/// <summary>
	/// Ensures the counter sound is switched on only once during the total tally.
	/// </summary>
	private bool CountChk = true;
	/// <summary>
	/// Cleared when the kill target is reached, which stops TimeCounter and ScoreCounter from
	/// rescheduling themselves.
	/// </summary>
	private bool CountDown = true;

	void Start () 
	{
		
		AdmobAd.Instance().LoadInterstitialAd(true);
		// GameBegins waits 4 seconds while the level panel shows, but ScoreCounter does not check
		// GameStart, so sampling begins at 0.15 seconds.
		Invoke ("GameBegins", 4f);
		Invoke("ScoreCounter", 0.15f);

		LevelTxt.text = "" + LevelNo;
		MissionPanelSeconds.text = "" + TimeRemaining;
		MissionPanelEnemies.text = "" + NoOfEnemiesToKill;

		TimeText.text = "" + TimeRemaining;

	}

	void Update () 
	{
		
		// After mission completion EnemiesKilled is -1, which freezes this label instead of
		// showing one more enemy than the target.
		if(EnemiesKilled >= 0)
		{
			EnemiesText.text = "X   " + (NoOfEnemiesToKill - EnemiesKilled);
		}

		

		
		if(TimeRemaining == 0 && !TimeOver)
		{
			GameStart = false;
			PauseUiPanel.gameObject.SetActive(false);
			TimeOver = true;
			TimeUpPanel.gameObject.SetActive(true);
			TimeRemaining = 0;
			Invoke("GameOver", 2f);

		}

		// Resetting EnemiesKilled to -1 at the end makes this run once; otherwise equality would
		// hold every frame and LevelPrice would be added again each time.
		if(EnemiesKilled == NoOfEnemiesToKill)
		{
			GameStart = false;
			CountDown = false;
			GetComponent<AudioSource>().clip = MissionDoneSound;
			GetComponent<AudioSource>().Play();
			PauseUiPanel.gameObject.SetActive(false);

			Score = Score + LevelPrice;
			ScoreTxt.text = "" + Score;
			BonusScore = LevelPrice;
			BonusText.text = "" + BonusScore;
			BonusPanel.gameObject.SetActive(true);
			

			Invoke("BonusTimeOver", 0.2f);

		

			
			// Only finishing the highest unlocked level raises the saved count, e.g. 3 unlocked
			// and LevelNo 3 saves 4, while replaying level 2 saves nothing.
			if(LevelNo == LevelToPlay.NoOfLevelsUnlocked)
			{	
				LevelToPlay.NoOfLevelsUnlocked = LevelToPlay.NoOfLevelsUnlocked + 1;

				PlayerPrefs.SetInt("TotalLevelCompletedNo", LevelToPlay.NoOfLevelsUnlocked);
		
			}

			NextMissionBtn.gameObject.SetActive(true);
			PlayerMovement.speed = 10f;
			RestartBtn.gameObject.SetActive(false);
			MissionDone.gameObject.SetActive(true);
			Invoke("GameOver", 2f);
			GameOverTxt.gameObject.SetActive(false);
			MissionCompleteTxt.gameObject.SetActive(true);
			EnemiesKilled = -1;
		}



		if(ScoreManager.GameOver && GameOverCond)
		{
			GameStart = false;
			PauseUiPanel.gameObject.SetActive(false);
			Invoke("GameOver", 1f);
			GameOverCond = false;
		}


		// Bonus is a one-shot flag; clearing it shows the panel once per raise, hidden 0.8 seconds
		// later.
		if(Bonus)
		{
			BonusPanel.gameObject.SetActive(true);
			BonusText.text = "" + BonusScore;
			Bonus = false;
			Invoke ("BonusTimeOver", 0.8f);

		}

		// GameOver already credited FinalScore once, so crediting it again doubles the payout:
		// FinalScore 300 adds 300 more and the label shows 600.
		if(DoubleCoins)
		{
			Debug.Log(FinalScore);
			DoubleCoins = false;
			PlayerPrefs.SetInt(MoneyCounterKey, PlayerPrefs.GetInt(MoneyCounterKey, 0) + FinalScore);
			FinalScore = FinalScore *2;
			TotalAllScore.text = "" + FinalScore;
		}
	}
	void ShowInterstitial()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	
	void GameOver()
	{
		// The integer overload excludes the upper bound, so val is 0 or 1 with even odds: a random
		// 1 to 2.5 second delay or a fixed 1 second.
		int val = Random.Range(0, 2);
		if(val == 0)
		{
			float time = Random.Range(1f, 2.5f);
			Invoke("ShowInterstitial", time);
		}
		else
		{
			Invoke("ShowInterstitial", 1f);
		}
		Invoke("Counters" , 0.05f);
		ScoreTxt.text = "" + Score;
		// E.g. Distance 400, HighSpeed 60 and Score 150 give 610, which is both tallied by
		// Counters and added to the saved money.
		FinalScore = Distance + HighSpeed + Score;

		TimeUpPanel.gameObject.SetActive(false);
		MissionDone.gameObject.SetActive(false);
		GameOverPanel.gameObject.SetActive(true);
		PlayerMovement.speed = 10f; 
		PlayerPrefs.SetInt(MoneyCounterKey, PlayerPrefs.GetInt(MoneyCounterKey, 0) + FinalScore);
		Debug.Log(PlayerPrefs.GetInt(MoneyCounterKey, 0));
		
	}

	public void Restart()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		Score = 0;
		
		GameStart = false;

		// TimeRemaining is static and would stay at 0 after a time-up, so it is restored from
		// RestartTiming.
		TimeRemaining = RestartTiming;

		EnemiesKilled = 0;

		LoadImage.gameObject.SetActive(true);

		// The scene is replaced at the end of the frame, so the lines after this still run on this
		// object.
		Application.LoadLevel (Application.loadedLevel);

		GameOverPanel.gameObject.SetActive(false);
		PlayerMovement.speed = 20f;
		ScoreManager.GameOver = false;
		// Clears every entry of the static AIScripts.Lines array so its values do not carry into
		// the reloaded scene.
		for(int i=0; i<AIScripts.Lines.Length; i++)
		{
			AIScripts.Lines[i] = false;
		}
	}

	public void MainMenu()
	{
		
		AdmobAd.Instance().LoadInterstitialAd(true);
		Score = 0;
		
		GameStart = false;
		GameOverPanel.gameObject.SetActive(false);
		EnemiesKilled = 0;
		LoadImage.gameObject.SetActive(true);
		PlayerMovement.speed = 20f;
		ScoreManager.GameOver = false;
		for(int i=0; i<AIScripts.Lines.Length; i++)
		{
			AIScripts.Lines[i] = false;
		}
		Application.LoadLevel(2);
	}

	public  void NextMission()
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		Score = 0;
		
		
		GameStart = false;
		GameOverPanel.gameObject.SetActive(false);
		PlayerMovement.speed = 20f;
		ScoreManager.GameOver = false;
		
		EnemiesKilled = 0;
		LoadImage.gameObject.SetActive(true);

		Application.LoadLevel(3);
	}


	void GameBegins()
	{
		GameStart = true;
		LevelToPlayPanel.gameObject.SetActive(false);
		

		// Starts the countdown 0.1 seconds after play begins.
		Invoke ("TimeCounter", 0.1f);

	}

	void ScoreCounter()
	{
		if(!ScoreManager.GameOver && CountDown)
		{
			if(PlayerMovement.speed >= PlayerMovement.MaxSpeed - 10f)
			{
				// The cast truncates the whole sum, so a gain needs speed of at least about 66.7;
				// at speed 50 the sum is HighSpeed + 0.75 and nothing is added.
				HighSpeed = (int)(HighSpeed + PlayerMovement.speed * 0.015);
			}
			
			HighSpeedTxt.text = "" + HighSpeed;
			// Same truncation: speed 30 adds 0.6, which is dropped, so distance grows only at
			// speed 50 or more, by 1 each 0.25 second tick.
			Distance = (int)(Distance + PlayerMovement.speed * 0.02);
			DistanceTxt.text = "" + Distance + "m";
			ScoreTxt.text = "" + Score;
			Invoke("ScoreCounter", 0.25f);

		}
		
	}

	void BonusTimeOver()
	{
		BonusPanel.gameObject.SetActive(false);
	}

	void TimeCounter()
	{

		// Decrements first, then reschedules only while time remains and the round is still
		// running, so the chain stops at 0.
		TimeRemaining = TimeRemaining - 1;
		TimeText.text = "" + TimeRemaining;
		if( TimeRemaining >0 && !ScoreManager.GameOver && CountDown)
		{
			Invoke("TimeCounter", 1f);
		}


		// The ticking warning shows during the last nine seconds and hides at 0 or on mission
		// completion.
		if(TimeRemaining < 10 && TimeRemaining > 0 && TickTick)
		{
			TickTickP.gameObject.SetActive(true);
		}
		if(TimeRemaining == 0 || !CountDown)
		{
			TickTickP.gameObject.SetActive(false);
		}


	}

	/// <summary>
	/// Reschedules itself every 0.01 seconds with no stop; count staggers the tallies, with score
	/// starting at 1, distance at 30, speed at 50 and total after 102.
	/// </summary>
	void Counters()
	{
		// Remainders let each tally step by a fixed amount and land exactly: Score 170 leaves 20,
		// so ScoreCount goes 50, 100, 150, then 150 equals 170 - 20 and it jumps to 170.
		ModeScore = Score % 50;
		ModeHigh = HighSpeed % 10;
		ModeDis = Distance % 20;
		ModeFinal = FinalScore % 50;

		Invoke("Counters", 0.01f);

		// Stops the counter sound once the total tally has reached FinalScore.
		if(FinalCount == FinalScore)
		{
			CounterSoundP.gameObject.SetActive(false);
		}
			
		if(ScoreCount != Score && count >= 1 && ScoreCount < Score)
		{
			if(ScoreCount == (Score - ModeScore))
			{
				ScoreCount = ScoreCount + ModeScore;
			}
			else
			{
				ScoreCount = ScoreCount + 50;
			}
			ScoreCountFinal.text = "" + ScoreCount;
			
		}
		else if (ScoreCount >= Score)
		{
			ScoreCount = Score;
			ScoreCountFinal.text = "" + ScoreCount;
		}

		if(DisCount != Distance && count >= 30 && DisCount < Distance)
		{
			if(DisCount == (Distance - ModeDis))
			{
				DisCount = DisCount + ModeDis;
			}
			else
			{
				DisCount = DisCount + 20;
			}
			TotalDistance.text = "" + DisCount;
			
		}
		
		else if(DisCount >= Distance)
		{
			DisCount = Distance;
			TotalDistance.text = "" + DisCount;
		}

		if(HighSpeedCount != HighSpeed  && count >= 50 && HighSpeedCount < HighSpeed)
		{
			if(HighSpeedCount == (HighSpeed - ModeHigh))
			{
				HighSpeedCount = HighSpeedCount + ModeHigh;
			}
			else
			{
				HighSpeedCount = HighSpeedCount + 10;
			}
			TotalHighSpeed.text = "" + HighSpeedCount;
			
		}
		else if(HighSpeedCount >= HighSpeed)
		{
			HighSpeedCount = HighSpeed;
			TotalHighSpeed.text = "" + HighSpeedCount;
		}

		if(count > 102 && FinalCount < FinalScore)
		{
			if(CountChk)
			{
				CounterSoundP.gameObject.SetActive(true);
				CountChk = false;
			}
			if(FinalCount == (FinalScore - ModeFinal))
			{
				FinalCount = FinalCount + ModeFinal;
			}
			else
			{
				FinalCount = FinalCount + 50;
			}
			TotalAllScore.text = "" + FinalCount;
			
		}
		else if(FinalCount >= FinalScore)
		{
			FinalCount = FinalScore;
			TotalAllScore.text = "" + FinalCount;
		}
		count = count + 1;

		if(count == 1)
		{
			GetComponent<AudioSource>().clip = LabelsSound;
			GetComponent<AudioSource>().Play();
			ScoreTxtP.gameObject.SetActive(true);
		}
		if(count == 30)
		{
			GetComponent<AudioSource>().clip = LabelsSound;
			GetComponent<AudioSource>().Play();
			DistanceTxtP.gameObject.SetActive(true);
		}
		if(count == 50)
		{
			GetComponent<AudioSource>().clip = LabelsSound;
			GetComponent<AudioSource>().Play();
			SpeedTxtP.gameObject.SetActive(true);
		}
		if(count == 100)
		{
			GetComponent<AudioSource>().clip = LabelsSound;
			GetComponent<AudioSource>().Play();
			TotalScoreP.gameObject.SetActive(true);
		}
		
	}
	

}


public class LevelToPlay : MonoBehaviour {

	public static int NoOfLevelsUnlocked;

	public GameObject[] LevelBtnsLock;

	public static string[] CounterKeyOfUnlockLevels = new string[10];

	void Start () {


		// Defaults to 1 so the first level is open on a first run.
		NoOfLevelsUnlocked = PlayerPrefs.GetInt("TotalLevelCompletedNo", 1);

		// Bounded by both values so a saved count larger than the number of buttons cannot index
		// past the array.
		for(int i = 0; i < NoOfLevelsUnlocked && i < LevelBtnsLock.Length; i++)
		{
			LevelBtnsLock[i].gameObject.SetActive(false);
		}
		
	}
	
	void Update () {
	
	}
}
