/*
 * Runs the car selection screen. Colour buttons swap the body materials on this object's renderer,
 * while car ownership, the selected car and cash are kept in PlayerPrefs under CarStatus<n>,
 * SelectedCar and TotalCash. Car numbers are 1-based, and Locks, Prices and CarPrices are read at
 * the car number minus one. Buying, selecting and recolouring each refresh the price labels
 * through CheckLocks.
 */
using UnityEngine;
using Prime31;
using  UnityEngine.UI;

public class carchangecolor : MonoBehaviour {
	public Material[] BodyColorMat0;
	public Material[] BodyColorMat;
	public Material[] BodyColorMat1;
	public Material[] BodyColorMat2;
	public Material[] BodyColorMat3;

	public GameObject pred;
	public GameObject pyell;
	public GameObject pblue;
	public GameObject pwhit;

	 
	public  GameObject[] Locks;
	public GameObject[] Prices;
	public Text cashtext;
	public int[] CarPrices;

	public GameObject StorePage;

	Material CurrMat;
	Renderer renderer;
	
	public static  carchangecolor instance;	
	
	// Use this for initialization
	void Start () {
		if (!instance) {
			instance = this;
			DontDestroyOnLoad(this);
		} else {
			Destroy(this);
		}
		// Car 1 is always owned; cars 2 to 5 hide their locks, Locks[1] to Locks[4], when their
		// status is 1.
		PlayerPrefs.SetInt ("CarStatus1", 1);
		cashtext.text  = PlayerPrefs.GetInt ("TotalCash").ToString ();
		for (int i=2; i<=5; i++) {
			if(PlayerPrefs.GetInt("CarStatus"+i) == 1)
			{
				Locks[i-1].SetActive(false);
			}			
		}
	}

	public void OpenStore()
	{
		StorePage.SetActive (true);
	}
	
	public void colourblack(){
		renderer = this.GetComponent<Renderer>();
		renderer.materials = BodyColorMat0;
		CheckLocks ();
	}
	
	public void colourred(){
		renderer = this.GetComponent<Renderer>();
		renderer.materials = BodyColorMat;
		CheckLocks ();
	}
	public void yellow() {
		renderer = this.GetComponent<Renderer>();
		renderer.materials = BodyColorMat1;
		CheckLocks ();
	}
	public void blue(){
		renderer = this.GetComponent<Renderer>();
		renderer.materials = BodyColorMat2;
		CheckLocks ();
	}
	
	public void white(){
		renderer = this.GetComponent<Renderer>();
		renderer.materials = BodyColorMat3;
		CheckLocks ();
	}

	public void back()
	{
		Application.LoadLevel ("menu");

	}
	public void play()
	{
		if (PlayerPrefs.GetInt ("CarStatus" + PlayerPrefs.GetInt ("SelectedCar")) == 1) {
			Application.LoadLevel ("Themeselction");
		}
		
	}
	public void SelectCar(int CarNum)
	{
		// CarNum is 1-based, like BuyCar.
		PlayerPrefs.SetInt ("SelectedCar", CarNum);
		CheckLocks ();
	}
	public void BuyCar(int CarNum)
	{
		// Cash is spent only when it covers the price: with 500 cash and CarPrices[2] at 300,
		// BuyCar(3) leaves 200 and marks CarStatus3 as owned; otherwise the store opens.
		if (PlayerPrefs.GetInt ("TotalCash") >= CarPrices [CarNum - 1]) {
			PlayerPrefs.SetInt ("TotalCash" , PlayerPrefs.GetInt ("TotalCash") - CarPrices [CarNum - 1]);
			PlayerPrefs.SetInt ("CarStatus"+CarNum,1);
			Locks [CarNum - 1].SetActive (false);
			Prices [CarNum - 1].SetActive (false);
			cashtext.text  = PlayerPrefs.GetInt ("TotalCash").ToString ();
			Debug.Log("Buy");
		}
		else{
			Debug.Log("Gostore");
			StorePage.SetActive (true);
		}
	}
	void CheckLocks ()
	{
		// All price labels for cars 2 to 5 are hidden first, then the selected car's label is
		// shown again only if that car is not owned; for an unowned SelectedCar of 3, Prices[2] is
		// shown.
		for(int i = 1; i <= 4; i++)
		{
			Prices[i].SetActive(false);
		}
		cashtext.text  = PlayerPrefs.GetInt ("TotalCash").ToString ();
		if (PlayerPrefs.GetInt ("CarStatus" + PlayerPrefs.GetInt ("SelectedCar")) == 1) {
			if (PlayerPrefs.GetInt ("SelectedCar") > 1) {
				Prices[PlayerPrefs.GetInt ("SelectedCar") - 1].SetActive (false);
			}
		} 
		else {
			if (PlayerPrefs.GetInt ("SelectedCar") > 1) {
				Prices[PlayerPrefs.GetInt ("SelectedCar") - 1].SetActive (true);
				
			}
		}
	}
	
	public void unlockAllCars()
	{
		GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);
	}
	public void lockAllCars()
	{
		for (int i=1; i<=4; i++) {
			// Resets cars 2 to 5 to unowned; car 1 stays owned because Start sets it on every run.
			PlayerPrefs.SetInt ("CarStatus" + (i+1), 0);
			
		}
		
	}
}
