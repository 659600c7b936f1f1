/*
 * Runs the gameplay scene of a driving game. On Awake it spawns the chosen car at a random spawn
 * point, links the car to the minimap and shows either the help popup or the start popup. Update
 * reads the fuel bar every frame: it shows a low-fuel warning at a quarter tank, and when the tank
 * is empty it opens the out-of-fuel page and freezes the car. The other public methods are UI
 * handlers that open and close popups, pause through Time.timeScale, and refill fuel by a rewarded
 * video or 1000 cash, then unfreeze the car. FreezeCar and unfreezeCar both act on the spawned
 * Car, so Awake must run before any handler.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Levelselection : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it refers to whichever instance woke last.
	/// </summary>
	public static Levelselection instance = null;

	public GameObject[] Playercars;
	public GameObject[] PlayerAllPos;
	public GameObject Car;
	public GameObject StartPopUp;
	public GameObject watchvideoPopup;
	public GameObject noEnoughCash;
	public GameObject petrolObj;
	public GameObject pausePage;
	public GameObject outoffuelPage;
	public GameObject TargetPopUp;

	public GameObject helpPopup;
	public GameObject help1;
	public GameObject help2;

	public Text TargetTitleText, TargetText, lowFuel;

	public static bool showAddType = false;

	// This is reference of minimap
	public GameObject MiniMapObj;
	public bl_MiniMap MapScript;

	private void Awake()
	{
		instance = this;

        print("selectedcarlevs" + PlayerPrefs.GetInt("SelectedCar"));

        //Generate Random Position
       int value = UnityEngine.Random.Range(0, 4);
        print("posvalue" + value);
   
        GameObject RandomPlayerObj = PlayerAllPos[value];

        //Spawning Car With Random Position
        Car = Instantiate(Playercars[PlayerPrefs.GetInt("SelectedCar") - 1], RandomPlayerObj.transform.position, RandomPlayerObj.transform.localRotation);
        // Sets drag to 0.05 and enables control, so the new car can be driven at once.
        unfreezeCar();

        // The flag is saved right away, so the help sequence shows only on the first run; after
        // that StartPopUp keeps its scene state.
        if (PlayerPrefs.GetInt("isalreadyPlayed")!=1)
        {
			StartPopUp.SetActive(false);
            helpPopup.SetActive(true);
            PlayerPrefs.SetInt("isalreadyPlayed", 1);
        }
		MapScript.m_Target = Car;
		MiniMapObj.SetActive(true);
		if (gameConfigs.mee && showAddType==false)
		{
			gameConfigs.mee.runActions(gameConfigs.INGAME_page, 2);
		}
    }
    /// <summary>
    /// Second step of the help sequence: help1 is swapped for help2, and helpok then leads to the
    /// start popup.
    /// </summary>
    public void nexthelp()
    {
        help1.SetActive(false);
        help2.SetActive(true);
    }

    public void helpok()
    {
        help2.SetActive(false);
        StartPopUp.SetActive(true);
    }

    private void Update()
    {
		// The activeInHierarchy checks make each branch fire only while its UI is hidden, so
		// FreezeCar does not rerun every frame. At a fill of 0 both branches apply.
		if (outoffuelPage.activeInHierarchy==false && petrolObj.GetComponent<petrolvalue>().petrolBar.fillAmount<=0)
        {
            outoffuelPage.SetActive(true);
            FreezeCar();
        }
		if (lowFuel.gameObject.activeInHierarchy==false && petrolObj.GetComponent<petrolvalue>().petrolBar.fillAmount <= 0.25f)
		{
			lowFuel.gameObject.SetActive(true);
		}
    }
	/// <summary>
	/// Turns help1 back on so the help sequence starts from its first page if it is opened again.
	/// </summary>
	public void closeHelp()
	{
		helpPopup.SetActive(false);
        help1.SetActive(true);
	}
	public void watchvideopopup()
	{
		watchvideoPopup.SetActive(true);
        FreezeCar();
	}

	/// <summary>
	/// A timeScale of 0 stops physics and scaled time until resume sets it back to 1.
	/// </summary>
	public void PuasePage()
	{
		pausePage.SetActive(true);
		Time.timeScale = 0;
	}

	public void resume()
	{
		pausePage.SetActive(false);
		Time.timeScale = 1;
	}

	public void Home()
	{
		// Resets timeScale because a pause may have set it to 0, and timeScale carries over when a
		// new scene loads.
		Application.LoadLevel("menu");
		Time.timeScale = 1;
	}

    public void FreezeCar()
    {
        // Zero velocity plus a drag of 100 holds the car still, and canControl false blocks input.
        // unfreezeCar restores the drag but sets no velocity.
        Car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Car.GetComponent<Rigidbody>().drag = 100f;
        Car.GetComponent<RCC_CarControllerV3>().canControl = false;
    }

    public void unfreezeCar()
    {
        Car.GetComponent<Rigidbody>().drag = 0.05f;
        Car.GetComponent<RCC_CarControllerV3>().canControl = true;
    }

    public void CLoseStartPopup()
	{
		StartPopUp.SetActive(false);
	}
	public void WatchVideo()
	{

        // The warning is hidden before the readiness check, so it disappears even when no ad is
        // shown.
        lowFuel.gameObject.SetActive(false);

        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = result =>
            {
                Debug.Log("UnityAdsss=" + result.ToString());
                // Matches the result by its string form. A skipped or failed ad leaves fuel and
                // the popup as they were, and the car stays frozen.
                if (result.ToString() == "Finished")
                {
                    // Sets both the static fill value and the bar, so Update sees a full tank on
                    // its next frame.
                    petrolvalue.PetrofillValue = 1;
                    petrolObj.GetComponent<petrolvalue>().petrolBar.fillAmount = petrolvalue.PetrofillValue;
                    lowFuel.gameObject.SetActive(false);
                    unfreezeCar();
                    gameConfigs.mee.jarToast("Congratulations! Fuel Filled succesfully.");
                    watchvideoPopup.SetActive(false);
                }
            }
            };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            gameConfigs.mee.jarToast("Video is getting ready, please wait");
        }
	}
    public void BuyFuel()
    {
        // Deducts 1000 only if the balance covers it, for example 1500 becomes 500. Otherwise the
        // not-enough-cash popup opens and nothing else changes.
        if(PlayerPrefs.GetInt("TotalCash") >= 1000)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 1000);
            petrolvalue.PetrofillValue = 1.0f;
			watchvideoPopup.SetActive(false);
            unfreezeCar();
        }
        else
        {
            noEnoughCash.SetActive(true);
        }
    }
	public void CLoseWatch()
	{
		// If the tank is still empty, the player is sent to the out-of-fuel page and the car stays
		// frozen; otherwise play resumes.
		if(petrolObj.GetComponent<petrolvalue>().petrolBar.fillAmount <= 0)
        {
            outoffuelPage.SetActive(true);
            watchvideoPopup.SetActive(false);
        }
        else
        {
			watchvideoPopup.SetActive(false);
            unfreezeCar();
        }
	}

    public void CloseTargetPopuUp()
    {
        unfreezeCar();
        TargetPopUp.SetActive(false);
    }

    public void TagetOk()
    {
            // A SelectedTheme of 1 picks the city and 2 the forest; any other value, including a
            // missing key, picks the desert. Each branch sets Loading.LevelToGO before loading the
            // Loading scene.
            if (PlayerPrefs.GetInt("SelectedTheme") == 1)
            {
                Loading.LevelToGO = "CityTheme";
                Application.LoadLevel("Loading");
            }
            else if (PlayerPrefs.GetInt("SelectedTheme") == 2)
            {
                Loading.LevelToGO = "ForestTheme";
                Application.LoadLevel("Loading");
            }
            else
            {
                Loading.LevelToGO = "DesertTheme";
                Application.LoadLevel("Loading");
            }
    }

    public void ShowTargetPopUp()
    {
        // The car is frozen before the popup opens, and CloseTargetPopuUp unfreezes it. For a
        // SelectedLevel outside 1 to 15 no case matches, so the car stays frozen and no popup
        // appears.
        FreezeCar();

        switch (PlayerPrefs.GetInt("SelectedLevel"))
        {
           
			case 1:
                TargetPopUp.SetActive(true);
                TargetText.text = "Hey pick me from my home and drop me at the shopping mall.";
                TargetTitleText.text = "Pick and Drop";
                break;
            case 2:
                TargetPopUp.SetActive(true);
                TargetText.text = "Maintain 90 SpeedLimit And reach the Destination";
                TargetTitleText.text = "Speed Test";
                break;
            case 3:
                TargetPopUp.SetActive(true);
                TargetText.text = "Reach the Helicopter before it takes off.";
                TargetTitleText.text = "Helicopter Rush";
                break;
            case 4:
                TargetPopUp.SetActive(true);
                TargetText.text = "Follow The Car. Don't let it get away. Don't overtake the car..";
                TargetTitleText.text = "Follow The Car";
                break;
            case 5:
                TargetPopUp.SetActive(true);
                TargetText.text = "Collect All the Ramp Rewards.";
                TargetTitleText.text = "Collect Ramp Level";
                break;
            case 6:
                TargetPopUp.SetActive(true);
                TargetText.text = "Reach the Destination within the time period. Avoid the obstacles.";
                TargetTitleText.text = "Timber Run";
                break;
            case 7:
                TargetPopUp.SetActive(true);
                TargetText.text = "Clear 10 CheckPoints";
                TargetTitleText.text = "Check Point Level";
                break;
            case 8:
                TargetPopUp.SetActive(true);
                TargetText.text = "Climb the mounitain and reach the destination on time";
                TargetTitleText.text = "Mountain Climbing";
                break;
            case 9:
                TargetPopUp.SetActive(true);
                TargetText.text = "Reach the destination on time.Drive safely  Don't hurt the animals.";
                TargetTitleText.text = "Protecting Animals";
                break;
            case 10:
                TargetPopUp.SetActive(true);
                TargetText.text = "Don't hit the mines and reach the destination on time";
                TargetTitleText.text = "Mines Level";
                break;
            case 11:
                TargetPopUp.SetActive(true);
                TargetText.text = "Reach the station before the Train.";
                TargetTitleText.text = "Train Racing";
                break;
            case 12:
                TargetPopUp.SetActive(true);
                TargetText.text = "Hit the speed traps with the given speed or more.";
                TargetTitleText.text = "Speed Traps";
                break;
            case 13:
                TargetPopUp.SetActive(true);
                TargetText.text = "Reach the Station before the train leaves the station";
                TargetTitleText.text = "Reach the Station";
                break;
            case 14:
                TargetPopUp.SetActive(true);
                TargetText.text = "Clear 12 CheckPoints";
                TargetTitleText.text = "Check Point Level";
                break;
            case 15:
                TargetPopUp.SetActive(true);
                TargetText.text = "Refuel before fuel runs out.";
                TargetTitleText.text = "Refuel ";
                break;
        }
    }
}
