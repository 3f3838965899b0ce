/*
 * Runs the bike shop menu: one bike at a time from the Bike array is shown with its stat bars,
 * price and stat labels, and the player can buy it or pick it. The money balance and nine purchase
 * flags live in PlayerPrefs; Start loads the flags once, and Update re-reads the balance every
 * frame and redraws the buttons and labels for the current index. The UI callbacks change that
 * state: NextBike and PreviousBike move the index, BuyBike spends money and marks a bike owned,
 * and SelectBike saves the index under "SelectedBike" (the key BikeToPlayWith and CameraMovement
 * read) and loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class BikeSelection : MonoBehaviour {

	/// <summary>
	/// Bike, SpeedBar, HandlingBar and BrakingBar are indexed in parallel by BikeNumber, so each
	/// bar array needs at least as many entries as Bike.
	/// </summary>
	public GameObject[] Bike; 
	public GameObject[] SpeedBar;
	public GameObject[] HandlingBar;
	public GameObject[] BrakingBar;


	/// <summary>
	/// Index of the bike on display. It starts at 0 and NextBike and PreviousBike keep it between 0
	/// and Bike.Length - 1. It also indexes the nine-slot BikeBought, so Update needs Bike to hold
	/// at most nine entries.
	/// </summary>
	private int BikeNumber;
	public GameObject NextBtnPanel;
	public GameObject PrevBtnPanel; 
	public GameObject SelectBtnPanel; 
	public GameObject NotEnoughMoney;

	public GameObject LoadImage;

	public GameObject BuyPanel;

	public Text MoneyTxt;

	public Text bikePrice;

	public Text MoreMoneyNeeded ; 

	public Text SpeedTxt;

	public Text BrakingBarTxt;

	public Text HandlingBarTxt;

	/// <summary>
	/// Cached balance, refreshed from PlayerPrefs in every Update; BuyBike checks prices against
	/// this copy.
	/// </summary>
	private int Money ; 
	/// <summary>
	/// Shortfall shown when a purchase fails, for example 40000 - 12000 = 28000.
	/// </summary>
	private int MoreMoney; 
	/// <summary>
	/// Ownership flag per bike index: 1 means owned and 0 means not owned.
	/// </summary>
	private int[] BikeBought = new int[9];

	private float Speed = 10f ;

	public AudioClip ButtonClick;
	private int Music;
	/// <summary>
	/// While true, Update hides NotEnoughMoney every frame. Start clears it, so it only acts after
	/// it is set again.
	/// </summary>
	public static bool ClickAd = false; 

	// Use this for initialization
	void Start () {
		ClickAd = false;
		// Bike 1 defaults to owned, so the first bike is playable without buying it. The keys
		// count from 1 and the array from 0, so "IsBike3Bought?" fills index 2.
		BikeBought[0] = PlayerPrefs.GetInt ("IsBike1Bought?", 1);
		BikeBought[1] = PlayerPrefs.GetInt ("IsBike2Bought?", 0);
		BikeBought[2] = PlayerPrefs.GetInt ("IsBike3Bought?", 0);
		BikeBought[3] = PlayerPrefs.GetInt ("IsBike4Bought?", 0);
		BikeBought[4] = PlayerPrefs.GetInt ("IsBike5Bought?", 0);
		BikeBought[5] = PlayerPrefs.GetInt ("IsBike6Bought?", 0);
		BikeBought[6] = PlayerPrefs.GetInt ("IsBike7Bought?", 0);
		BikeBought[7] = PlayerPrefs.GetInt ("IsBike8Bought?", 0);
		BikeBought[8] = PlayerPrefs.GetInt ("IsBike9Bought?", 0);
	}
	
	// Update is called once per frame
	void Update () {
		if (ClickAd) { 
			NotEnoughMoney.gameObject.SetActive (false);
		}
		// Reading the balance every frame picks up any change stored under this key, including the
		// one BuyBike writes.
		Money = PlayerPrefs.GetInt(GameManager.MoneyCounterKey, 0);
		MoneyTxt.text = string.Empty + Money ; 
		// Each end hides only its own button. At the last index the Prev button keeps the state it
		// got while the index was in the middle. With a single bike, both buttons stay hidden.
		if (BikeNumber == 0) {
			PrevBtnPanel.gameObject.SetActive(false);
		}

		
		if (BikeNumber == Bike.Length - 1 ) {
			NextBtnPanel.gameObject.SetActive (false);
		}

		if (BikeNumber != 0 && BikeNumber != Bike.Length -1 ){
			PrevBtnPanel.gameObject.SetActive (true);
			NextBtnPanel.gameObject.SetActive(true);
		}
		// An unowned bike shows the Buy panel and an owned one shows Select, so the two never
		// appear together.
		if (BikeBought[BikeNumber] == 0) {
			BuyPanel.gameObject.SetActive(true);
			SelectBtnPanel.gameObject.SetActive(false);
		}
		else {
			BuyPanel.gameObject.SetActive(false);
			SelectBtnPanel.gameObject.SetActive(true);
		}

		// These prices are display text only. BuyBike compares against its own literal amounts, so
		// a price change must be made in both places.
		if (BikeNumber == 0) { 

			bikePrice.text = "20000";

			// The stat numbers are label text. The bike's actual top speed comes from
			// BikeToPlayWith's table.
			SpeedTxt.text = "SPEED.                                   " + 50 ; 
			HandlingBarTxt.text = "HANDLING.                                   " + 45 ; 
			BrakingBarTxt.text = "BRAKING.                                   " + 45 ; 

		} 

		 else if (BikeNumber == 1) { 

			bikePrice.text = "30000";
			
			SpeedTxt.text = "SPEED.                                   " + 60 ; 
			HandlingBarTxt.text = "HANDLING.                                   " + 50 ; 
			BrakingBarTxt.text = "BRAKING.                                   " + 70 ; 
		}

		 else if (BikeNumber == 2) { 

			bikePrice.text = "40000";
			
			SpeedTxt.text = "SPEED.                                   " + 70 ; 
			HandlingBarTxt.text = "HANDLING.                                   " + 60 ; 
			BrakingBarTxt.text = "BRAKING.                                   " + 60 ; 
		}

		 else if (BikeNumber == 3) { 

			bikePrice.text = "50000";
			
			SpeedTxt.text = "SPEED.                                   " + 80 ; 
			HandlingBarTxt.text = "HANDLING.                                   " + 70 ; 
			BrakingBarTxt.text = "BRAKING.                                   " + 80 ; 
		}
		 else if (BikeNumber == 4) { 

			bikePrice.text = "70000";
			
			SpeedTxt.text = "SPEED.                                   " + 100 ; 
			HandlingBarTxt.text = "HANDLING.                                   " + 85 ; 
			BrakingBarTxt.text = "BRAKING.                                   " + 80 ; 
		}

		 else if (BikeNumber == 5) { 

			bikePrice.text = "100000";
			
			SpeedTxt.text = "SPEED.                                   " + 110 ; 
			HandlingBarTxt.text = "HANDLING.                                   " + 100 ; 
			BrakingBarTxt.text = "BRAKING.                                   " + 100 ; 
		}

		 else if (BikeNumber == 6) { 

			bikePrice.text = "120000";
			
			SpeedTxt.text = "SPEED.                                   " + 120 ; 
			HandlingBarTxt.text = "HANDLING.                                   " + 110 ; 
			BrakingBarTxt.text = "BRAKING.                                   " + 110 ; 
		}

		else if (BikeNumber == 7) { 

			bikePrice.text = "150000";
			
			SpeedTxt.text = "SPEED.                                   " + 140 ; 
			HandlingBarTxt.text = "HANDLING.                                   " + 120 ; 
			BrakingBarTxt.text = "BRAKING.                                   " + 110 ; 
		}


		else if (BikeNumber == 8) { 

			bikePrice.text = "200000";
			
			SpeedTxt.text = "SPEED.                                   " + 150 ; 
			HandlingBarTxt.text = "HANDLING.                                   " + 140 ; 
			BrakingBarTxt.text = "BRAKING.                                   " + 120 ; 
		}
	}

	/// <summary>
	/// Assumes only the current index's bike and bars are active. Moving from 2 to 3 activates
	/// Bike[3] and the three bars at index 3, and deactivates those at 2. At the last index only
	/// the click sound plays.
	/// </summary>
	public void NextBike () {

		GetComponent<AudioSource>().clip = ButtonClick;
		GetComponent<AudioSource>().Play();

		if (BikeNumber != Bike.Length - 1) { 

			BikeNumber = BikeNumber + 1;

			Bike [BikeNumber].gameObject.SetActive (true);
			Bike [BikeNumber - 1].gameObject.SetActive (false);

			SpeedBar [BikeNumber].gameObject.SetActive (true);
			SpeedBar [BikeNumber - 1].gameObject.SetActive (false);

			BrakingBar [BikeNumber].gameObject.SetActive (true);
			BrakingBar [BikeNumber - 1].gameObject.SetActive (false);

			HandlingBar [BikeNumber].gameObject.SetActive (true);
			HandlingBar [BikeNumber - 1].gameObject.SetActive (false);
			
		} 
	}

	/// <summary>
	/// Mirror of NextBike. Moving from 3 to 2 activates index 2 and deactivates index 3. At index 0
	/// only the click sound plays.
	/// </summary>
	public void PreviousBike () { 

		GetComponent<AudioSource>().clip = ButtonClick;
		GetComponent<AudioSource>().Play();

		if (BikeNumber != 0 ) { 
			
			BikeNumber = BikeNumber - 1;
			
			Bike [BikeNumber].gameObject.SetActive (true);
			Bike [BikeNumber + 1].gameObject.SetActive (false);

			SpeedBar [BikeNumber].gameObject.SetActive (true);
			SpeedBar [BikeNumber + 1].gameObject.SetActive (false);

			BrakingBar [BikeNumber].gameObject.SetActive (true);
			BrakingBar [BikeNumber + 1].gameObject.SetActive (false);
			
			HandlingBar [BikeNumber].gameObject.SetActive (true);
			HandlingBar [BikeNumber + 1].gameObject.SetActive (false);		
			
		}
	}

	/// <summary>
	/// Has one branch per index from 1 to 8, each with its own price; index 0 has no branch, so
	/// only the click plays. A purchase succeeds when Money is at least the price: the balance is
	/// reduced, the new balance and the bike's flag are saved, and the next Update swaps the Buy
	/// panel for Select. Otherwise the shortfall is shown in NotEnoughMoney.
	/// </summary>
	public void BuyBike () { 

		GetComponent<AudioSource>().clip = ButtonClick;
		GetComponent<AudioSource>().Play();

		if (BikeNumber == 1) { 
			
			if (Money >= 30000 ) {
				
				Money = Money - 30000;
				// The new balance must be saved straight away, because the next Update reloads
				// Money from this key and would otherwise restore the old amount.
				PlayerPrefs.SetInt (GameManager.MoneyCounterKey, Money);
				PlayerPrefs.SetInt ("IsBike2Bought?", 1);
				// Start reads the flags only once, so the in-memory copy is updated as well for
				// the panels to switch this session.
				BikeBought[BikeNumber] = 1 ; 	
			} 
			
			else {
				MoreMoney = 30000 - Money ; 
				// The leading spaces pad the number inside its label.
				MoreMoneyNeeded.text = "          " + MoreMoney ; 

				NotEnoughMoney.gameObject.SetActive (true);
				
			}
		}
		
		if (BikeNumber == 2) { 
			
			if (Money >= 40000 ) {
				
				Money = Money - 40000;
				PlayerPrefs.SetInt (GameManager.MoneyCounterKey, Money);
				PlayerPrefs.SetInt ("IsBike3Bought?", 1);
				BikeBought[BikeNumber] = 1 ;
			} 
		
			else {
				MoreMoney = 40000 - Money ; 
				MoreMoneyNeeded.text = "          " + MoreMoney ; 
				NotEnoughMoney.gameObject.SetActive (true);
			}
		}
		
		if (BikeNumber == 3) { 
			
			if (Money >= 50000 ) {
				
				Money = Money - 50000;
				PlayerPrefs.SetInt (GameManager.MoneyCounterKey, Money);
				PlayerPrefs.SetInt ("IsBike4Bought?", 1);
				BikeBought[BikeNumber] = 1 ;	
			} 
			
			else {
				NotEnoughMoney.gameObject.SetActive (true);

				MoreMoney = 50000 - Money ; 
				MoreMoneyNeeded.text = "          " + MoreMoney ; 
			}
		}
		if (BikeNumber == 4) { 
			
			if (Money >= 70000 ) {
				
				Money = Money - 70000;
				PlayerPrefs.SetInt (GameManager.MoneyCounterKey, Money);
				PlayerPrefs.SetInt ("IsBike5Bought?", 1);
				BikeBought[BikeNumber] = 1 ;
			} 
			
			else {
				NotEnoughMoney.gameObject.SetActive (true);
				MoreMoney = 70000 - Money ; 
				MoreMoneyNeeded.text = "          " + MoreMoney ; 
			}
		}
		if (BikeNumber == 5) { 
			
			if (Money >= 100000 ) {
				
				Money = Money - 100000;
				PlayerPrefs.SetInt (GameManager.MoneyCounterKey, Money);
				PlayerPrefs.SetInt ("IsBike6Bought?", 1);
				BikeBought[BikeNumber] = 1 ;	
			} 
			
			else {
				NotEnoughMoney.gameObject.SetActive (true);
				MoreMoney = 100000 - Money ; 
				MoreMoneyNeeded.text = "          " + MoreMoney ; 
			}
		}

		if (BikeNumber == 6) { 
			
			if (Money >= 120000 ) {
				
				Money = Money - 120000;
				PlayerPrefs.SetInt (GameManager.MoneyCounterKey, Money);
				PlayerPrefs.SetInt ("IsBike7Bought?", 1);
				BikeBought[BikeNumber] = 1 ;
			} 
			
			else
			{
				NotEnoughMoney.gameObject.SetActive (true);
				MoreMoney = 120000 - Money ; 
				MoreMoneyNeeded.text = "          " + MoreMoney ; 
				}
		}

		if (BikeNumber == 7) { 
			
			if (Money >= 150000 ) {
				
				Money = Money - 150000;
				PlayerPrefs.SetInt (GameManager.MoneyCounterKey, Money);
				PlayerPrefs.SetInt ("IsBike8Bought?", 1);
				BikeBought[BikeNumber] = 1 ;
			} 
			
			else {
				NotEnoughMoney.gameObject.SetActive (true);
				MoreMoney = 150000 - Money ; 
				MoreMoneyNeeded.text = "          " + MoreMoney ; 
			}
		}

		if (BikeNumber == 8) { 
			
			if (Money >= 200000 ) {
				
				Money = Money - 200000;
				PlayerPrefs.SetInt (GameManager.MoneyCounterKey, Money);
				PlayerPrefs.SetInt ("IsBike9Bought?", 1);
				BikeBought[BikeNumber] = 1 ;
			} 
			
			else { 
				
				NotEnoughMoney.gameObject.SetActive (true);
				MoreMoney = 200000 - Money ; 
				MoreMoneyNeeded.text = "          " + MoreMoney ; 
			}
		}


	}


	/// <summary>
	/// Order matters: the index is saved before the level load so the next scene can read it under
	/// "SelectedBike". The loading image is shown just before scene build index 2 is loaded.
	/// </summary>
	public void SelectBike () {

		AdmobAd.Instance ().ShowInterstitialAd ();
		AdmobAd.Instance ().LoadInterstitialAd (true);
		GetComponent<AudioSource>().clip = ButtonClick;
		GetComponent<AudioSource>().Play();

		PlayerPrefs.SetInt ("SelectedBike",BikeNumber);
		LoadImage.gameObject.SetActive (true);
		Application.LoadLevel (2);
	}
} 
