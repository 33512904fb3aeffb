/*
 * Runs the shop screen, keeping coins and purchase flags in PlayerPrefs. The selected index drives
 * the car carousel: CarNext and CarPrev wrap it, showSelectedCar leaves only that car visible, and
 * checkPurchasedCar shows the select button or a priced buy button depending on that car's
 * "PurchasedCar" flag. Start marks the first item of each kind as owned before showing anything.
 * Each buy method deducts the price from "Coins" only when the balance covers it, and Update
 * redraws the coin label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Garage : MonoBehaviour
{
	public int[] CarPrice;
	public int[] healtPrice;
	public int[] JetPrice;
	public GameObject[] Cars ;
	public GameObject[] Health ;
	public GameObject[] Jet ;


	/// <summary>
	/// Index into Cars and CarPrice, shared by navigation, buying and selecting; it starts at 0, so
	/// Start shows the first car.
	/// </summary>
	int selected;
	public GameObject buyButton;
	public GameObject selectButton;

	public GameObject UpgradeWidow;
	public GameObject GunSelectionWindow;

	public GameObject HealthWindow;
	public GameObject JetWindow;

	public Text TotalCoins ;
	
	void Start ()
	{
		GunSelectionWindow.SetActive (true);
		UpgradeWidow.SetActive (true);
	
		// Runs on every launch, so item 0 of each kind always counts as owned and the default car
		// always offers the select button.
		PlayerPrefs.SetInt ("PurchasedCar" + 0 , 1);
		PlayerPrefs.SetInt ("PurchasedJet" + 0 , 1);
		PlayerPrefs.SetInt ("PurchasedHealth" + 0 , 1);
		showSelectedCar ();
		checkPurchasedCar();
	}
	void Update()
	{
		TotalCoins.text = PlayerPrefs.GetInt ("Coins").ToString();
	}
	public void ButtonBuyGun()
	{
		// A price equal to the balance is accepted; for example, a 500-coin car with 500 coins
		// leaves 0.
		if (CarPrice [selected] <= PlayerPrefs.GetInt ("Coins") ) 
		{
			PlayerPrefs.SetInt ("PurchasedCar" + selected, 1);
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - CarPrice[selected]);
		} 
		else 
		{
			Debug.Log ("Insufficent");
		}
		// Runs after both outcomes, so a successful purchase immediately swaps the buy button for
		// the select button.
		checkPurchasedCar();
	}
	public void BuyHealth(int SelectedHealth)
	{
		if (healtPrice [SelectedHealth] <= PlayerPrefs.GetInt ("Coins") ) 
		{
		PlayerPrefs.SetInt ("PurchasedHealth",SelectedHealth);
			print (PlayerPrefs.GetInt ("PurchasedHealth"));
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - healtPrice[SelectedHealth]);
		} 
		else 
		{
			Debug.Log ("Insufficent");
		}

	}

	public void BuyJet(int SelectedJet)
	{
		if (JetPrice [SelectedJet] <= PlayerPrefs.GetInt ("Coins") ) 
		{
			PlayerPrefs.SetInt ("PurchasedJet",SelectedJet);
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - JetPrice[SelectedJet]);
		} 
		else 
		{
			Debug.Log ("Insufficent");
		}
	}
	public void ButtonSelect()
	{
		// The chosen index is stored under "selectedCar" for other scenes to read, and the view
		// then switches to the upgrade window.
		PlayerPrefs.SetInt ("selectedCar", selected);
		GunSelectionWindow.SetActive (false);
		HealthWindow.SetActive (false);
		JetWindow.SetActive (false);
		UpgradeWidow.SetActive (true);
	}

	public void CarNext()
	{
		selected++;
		// Wraps forward; with 3 cars, index 2 becomes 3, which equals Length and resets to 0.
		if (selected == Cars.Length) 
		{
			selected = 0;
		}
		showSelectedCar ();
		checkPurchasedCar ();
	}

	public void CarPrev()
	{
		selected--;

		if (selected < 0) 
		{
			// Wraps backward from the first car to the last one.
			selected = Cars.Length - 1 ;
		}
		showSelectedCar ();
		checkPurchasedCar ();
	}

	void showSelectedCar()
	{
		foreach (GameObject gunObj in Cars) 
		{
			gunObj.SetActive (false);
		}

		// Every car is hidden first, so only the selected one remains visible.
		Cars [selected].SetActive (true);
	}
	void checkPurchasedCar()
	{
		if (PlayerPrefs.GetInt ("PurchasedCar" + selected) == 1) 
		{
			selectButton.SetActive (true);
			buyButton.SetActive (false);
		} 
		else
		{
			selectButton.SetActive (false);
			buyButton.SetActive (true);
			// The price label is the Text on the buy button's first child.
			buyButton.gameObject.transform.GetChild (0).GetComponent <Text>().text = CarPrice [selected].ToString ();
		}
		TotalCoins.text = PlayerPrefs.GetInt ("Coins").ToString();

	}
	public void Back()
	{
		AdManager.VideoAds ();
		Application.LoadLevel(1);
	}

	public void  HealthWindowPress()
	{
		HealthWindow.SetActive (true);
		JetWindow.SetActive (false);
	}
	public void JetWindowPress()
	{
		JetWindow.SetActive (true);
		HealthWindow.SetActive (false);
	}

	public void StartGame(){
		Application.LoadLevel(3);
	}

    public void BuyHealth1() {
    }
}
