/*
 * Runs one level of a shooting game: it reads the saved SelectedLevel and uses it to set the time
 * limit, the kill and headshot targets, the player spawn point, the objective texts and which
 * enemy sets are active. Start freezes time and hides the enemies again, so play begins only when
 * objectiveOK re-enables them, starts the timer and unfreezes time. During play, Update counts
 * down and CheckForComplete runs every quarter second. CheckForComplete compares the static
 * counters CurrentKills, CurrentHeadshots and totalShots with the targets; this class only resets
 * those counters. The zoom slider, weapon and jet buttons, pause menu and rewarded-video events
 * all act on the same fields, and every ending shows a panel with Time.timeScale at 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class GameplayManager : MonoBehaviour
{
    public AudioSource audiosourse;

    public AudioClip headshot;

    public Image playerHealthIndicator;

    /// <summary>
    /// Refreshed with every object tagged "Finish" on each check, and used only to count what is
    /// left alive.
    /// </summary>
    private GameObject[] allenemies;

    /// <summary>
    /// Seconds remaining. Start sets it to 60, and EnableSelectedLevelEnemy overrides this for most
    /// levels. Level indices 7 and 8 keep the 60.
    /// </summary>
    public float timeLeft;
    public Text timeText;

    public Text bullets;

    public AS_ActionCamera actionCam;

    //here goes new variable to store the number of shots
    public static int totalShots = 0;

    //We need to fill it in the inspector with our guns
    public Gun[] guns;
    
	public Text Objective;
	public Text ObjectiveKills;
	public Text CompleteText;
	public Text FaildedText;
	public Text PauseObjective;
	public Text PauseObjectiveKills;

	public Slider mainSlider;
	bool showZoom;
	float PreviousValue;
	public GunHanddle gunHanddle;

	/// <summary>
	/// Indexed directly by SelectedLevel, so it needs an entry for each level index from 0 to 9.
	/// The same holds for PlayerPositionsLevel.
	/// </summary>
	public int[] HeadshotForLevel;
	public int HeadshotObjective;
	public int totalKillsNeeded;
	/// <summary>
	/// Both counters are static and are reset in Start, so each scene load begins from zero.
	/// </summary>
	public static int CurrentHeadshots = 0;
	public static int CurrentKills = 0;
	public GameObject Completed;
	public GameObject Failed;
	public GameObject Paused;
    public GameObject needTimeDialog;

	/// <summary>
	/// When true, the countdown in Update runs. objectiveOK and Resume set it, and Pause and each
	/// fail or complete path clear it.
	/// </summary>
	public static bool showZoomImage;

	public Transform[] PlayerPositionsLevel;

	public GameObject[] Level1Enemies;
	public GameObject[] Level2Enemies;
	public GameObject[] Level3Enemies;
	public GameObject[] Level4Enemies;
	public GameObject[] Level5Enemies;
	public GameObject[] Level6Enemies;
	public GameObject[] Level7Enemies;
	public GameObject[] Level8Enemies;
	public GameObject[] Level9Enemies;
	public GameObject[] Level10Enemies;
	//Level3 jets summon
	public GameObject[] Level3EnemyFighters;
	public GameObject[] level4Tanks;
	public GameObject[] level5Obj;
	public GameObject[] level6Obj,level6Obj1;
    public GameObject[] Level10Wave;
    public GameObject[] Level10Obj;
    public GameObject[] Level9obj;
    public GameObject[] Level8obj;

    public GameObject[] hideInStartLevels;
    public GameObject[] HideInOther;
    //player jets for levels
    public GameObject Level1Jet,Level1Jet2,Level1Jet3;
	public GameObject Level2Jet, Level2Jet2, Level2Jet3;
	public GameObject Level3Jet, Level3Jet2, Level3Jet3;
	public GameObject Level4Jet, Level4Jet2, Level4Jet3;
	public GameObject Level5Jet, Level5Jet2, Level5Jet3;
	public GameObject Level6Jet, Level6Jet2, Level6Jet3;
	public GameObject Level7Jet, Level7Jet2, Level7Jet3;
	public GameObject Level8Jet, Level8Jet2, Level8Jet3;
	public GameObject Level9Jet, Level9Jet2, Level9Jet3;
	public GameObject Level10Jet, Level10Jet2, Level10Jet3;

	//jet buttons
	public GameObject Jet1Button, Jet2Button, Jet3Button;
	/// <summary>
	/// Each flag stays true once its button has been pressed, so PlayerJetPress re-activates every
	/// jet whose button was pressed earlier.
	/// </summary>
	bool isjetWave1, isjetWave2, IsjetWave3;

    //Weapon Buttons
    public GameObject BazookaButton;
    public GameObject BazookaFireButton;
    public GameObject SniperButton,snipers,Bazooka,SniperShootButton;
    void OnEnable()
    {
        // The handlers are attached in OnEnable and removed in OnDisable. This stops a disabled or
        // destroyed manager from still receiving reward callbacks.
        RewardedVideoHelper.onRewardExtraTime += GiveMoreTime;
        RewardedVideoHelper.onClearLevel += ClearLevel;
    }
    void OnDisable()
    {
        RewardedVideoHelper.onRewardExtraTime -= GiveMoreTime;
        RewardedVideoHelper.onClearLevel -= ClearLevel;
    }
    // Use this for initialization
    void Start()
    {
        Bazooka.SetActive(false);
        BazookaFireButton.SetActive(false);
        // Shows at most one jet button, chosen by the saved PurchasedJet value.
        CheckForPlayerJets();

        SniperShootButton.SetActive(true);
        BazookaButton.SetActive(true);
        BazookaFireButton.SetActive(false);
        DisableAllGameobjectsInArray(Level3EnemyFighters);
        DisableAllGameobjectsInArray(level4Tanks);
        DisableAllGameobjectsInArray(level5Obj);
        DisableAllGameobjectsInArray(level6Obj);
        DisableAllGameobjectsInArray(level6Obj1);
        DisableAllGameobjectsInArray(Level10Wave);
        DisableAllGameobjectsInArray(Level10Obj);
        DisableAllGameobjectsInArray(Level9obj);
         DisableAllGameobjectsInArray(Level8obj);

        showZoomImage = false;
        timeLeft = 60.0f;

        // Static counters keep the values from the previous run, so they must be cleared here
        // before the first check runs.
        totalShots = 0;
        CurrentKills = 0;
        Time.timeScale = 0f;
        // The gun is chosen by the "selectedCar" preference index, and that gun also replaces slot
        // 0 of gunHanddle.Guns.
        guns[PlayerPrefs.GetInt("selectedCar")].gameObject.SetActive(true);
        gunHanddle.Guns[0] = guns[PlayerPrefs.GetInt("selectedCar")];

        // Every slider move goes through ValueChangeCheck. PreviousValue is seeded here, which
        // lets that method tell a rise from a fall.
        mainSlider.onValueChanged.AddListener(delegate { ValueChangeCheck(); });
        PreviousValue = mainSlider.value;

        CurrentHeadshots = 0;
        // Starts polling the win and fail conditions every 0.25 s; each ending branch cancels it.
        InvokeRepeating("CheckForComplete", 0f, 0.25f);

        DisableAllGameobjectsInArray(Level1Enemies);
        DisableAllGameobjectsInArray(Level2Enemies);
        DisableAllGameobjectsInArray(Level3Enemies);
        DisableAllGameobjectsInArray(Level4Enemies);
        DisableAllGameobjectsInArray(Level5Enemies);
        DisableAllGameobjectsInArray(Level6Enemies);
        DisableAllGameobjectsInArray(Level7Enemies);
        DisableAllGameobjectsInArray(Level8Enemies);
        DisableAllGameobjectsInArray(Level9Enemies);
        DisableAllGameobjectsInArray(Level10Enemies);

        // Applies the level setup: targets, time, texts and spawn point. It also turns the level's
        // enemies on, and DisableSelectedLevelEnemy at the end of Start turns them off again.
        EnableSelectedLevelEnemy();


        ObjectiveKills.text = "Headshots Needed : " + HeadshotObjective + "\nTotal Kills Needed : " + totalKillsNeeded.ToString();

		// Level index 7 shows no kill or headshot targets in the objective text.
		if (PlayerPrefs.GetInt ("SelectedLevel") == 7) {
			ObjectiveKills.text = string.Empty;
		}

		PauseObjectiveKills.text = ObjectiveKills.text;


	 	Time.timeScale = 0f;
		// Hides this level's enemies while the objective panel is up, but keeps the values
		// EnableSelectedLevelEnemy set. objectiveOK calls EnableSelectedLevelEnemy again to show
		// them.
		DisableSelectedLevelEnemy ();
    }

    void CheckForComplete()
    {
		// Win needs at least HeadshotObjective headshots and CurrentKills exactly equal to
		// totalKillsNeeded. With 3 headshots required and 5 kills needed, 5 kills with 3 headshots
		// wins and 5 with 2 fails.
		if (CurrentHeadshots >= HeadshotObjective && totalKillsNeeded==CurrentKills) {
			// A non-zero slider means ValueChangeCheck has called Zoom to zoom in, so Zoom is
			// called once more here to match. The failed branches below do the same.
			if (mainSlider.value != 0) {
				gunHanddle.Zoom ();
			}
			PlayerPrefs.SetInt ("Coins",PlayerPrefs.GetInt ("Coins")+500);
			// Unlocks the next level index, so SelectedLevel 2 writes "UnlockLevel3" = 1.
			PlayerPrefs.SetInt ("UnlockLevel" + (PlayerPrefs.GetInt ("SelectedLevel") + 1), 1);
			showZoomImage = false;
			CancelInvoke ("CheckForComplete");

            // The panel appears 0.1 s later. Invoke counts scaled time, and timeScale is still
            // running at this point.
            Invoke("LevelComplete",0.1f);

		} else if (CurrentHeadshots < HeadshotObjective && totalKillsNeeded==CurrentKills) {
			Failed.SetActive (true);
			if (mainSlider.value != 0) {
				gunHanddle.Zoom ();
			}
			Time.timeScale = 0;

			showZoomImage = false;

			CancelInvoke ("CheckForComplete");

		}
        else if (totalShots == 11)
        {
            Failed.SetActive(true);
            if (mainSlider.value != 0)
            {
                gunHanddle.Zoom();
            }
            Time.timeScale = 0;

            showZoomImage = false;

            CancelInvoke("CheckForComplete");
        }

        // Shows the shot counter against a fixed 10, for example "7 / 10".
        bullets.text = totalShots + " / " + "10";

		// The objective text is hidden while zoomed in and shown again at slider value 0.
		if (mainSlider.value > 0) {
			Objective.gameObject.SetActive (false);
		} else {
			Objective.gameObject.SetActive (true);
		}

		allenemies = GameObject.FindGameObjectsWithTag ("Finish");

		// When exactly one "Finish" object remains, the action camera is enabled, so it is active
		// for the last target.
		if (allenemies.Length == 1) {
			actionCam.enabled = true;
		}
    }

	void LevelComplete(){
		Completed.SetActive(true);
		Time.timeScale = 0;
	}
	// Update is called once per frame
	void Update()
    {
        if (showZoomImage)
        {
            // The countdown runs only while showZoomImage is true, so it stays frozen under the
            // objective panel, under pause and after an ending.
            timeLeft -= Time.deltaTime;
        }
        // The "f0" format rounds, while t below truncates. At 19.6 s the label reads "20" but t is
        // 19.
        timeText.text = timeLeft.ToString("f0");
        int t =(int)timeLeft;
        // Fires while timeLeft is between 20 and 21 and a rewarded video is ready. It pauses the
        // game and offers extra time.
        if (t == 20 && ConsoliAds.Instance.IsRewardedVideoAvailable(RewardedVideoHelper.rewardedVideoAd))
        {
            needTimeDialog.SetActive(true);
            Time.timeScale = 0;
        }
        // Checked every frame, so once the time is below zero the failed panel stays on and time
        // stays frozen.
        if (timeLeft < 0)
        {
            Failed.SetActive(true);
            if (mainSlider.value != 0)
            {
                gunHanddle.Zoom();
            }
            Time.timeScale = 0;

            showZoomImage = false;
        }
    }

	/// <summary>
	/// Zoom is called once on the first rise from 0 and once again when the slider returns to 0,
	/// and showZoom tracks which call is next. Every move also calls ZoomAdjust with +1 on a rise
	/// and -1 on a fall. An equal value counts as a rise.
	/// </summary>
	public void ValueChangeCheck()
	{
		if (mainSlider.value < PreviousValue) {
			Debug.Log ("down to " + mainSlider.value);
			if (mainSlider.value == 0) {
				gunHanddle.Zoom ();
				showZoom = false;
			}
			gunHanddle.ZoomAdjust (-1);
		} else {
			Debug.Log ("up to " + mainSlider.value);
			if (!showZoom) {
				gunHanddle.Zoom ();
				showZoom = true;
			}
			gunHanddle.ZoomAdjust (1);
		}
		PreviousValue = mainSlider.value;
	}


	public void EnableSelectedLevelEnemy(){

		// Every level index from 0 to 9 reads its headshot target and spawn point from these
		// arrays by index. An index outside those arrays throws.
		HeadshotObjective = HeadshotForLevel [PlayerPrefs.GetInt ("SelectedLevel")];

		// A GameObject named "Player" must exist in the scene.
		GameObject.Find ("Player").transform.position = PlayerPositionsLevel [PlayerPrefs.GetInt ("SelectedLevel")].transform.position;
		GameObject.Find ("Player").transform.rotation = PlayerPositionsLevel [PlayerPrefs.GetInt ("SelectedLevel")].transform.rotation;

        // The blocks below all test SelectedLevel separately, and only the one that matches runs.
        // Level index n uses the Level(n+1) arrays.
        if (PlayerPrefs.GetInt ("SelectedLevel") == 0) {
            timeLeft = 160.0f;

            BazookaButton.SetActive(false);
            SniperButton.SetActive(false);
            DisableAllGameobjectsInArray(hideInStartLevels);
			// The kill target is the length of the list, so every enemy in it must be killed.
			// CheckForComplete needs the kill count to equal this number exactly.
			totalKillsNeeded = Level1Enemies.Length;
			Objective.text = "Fire with full force to clear the sea boundary!";
			CompleteText.text = "Well done! War is still on!";
			FaildedText.text = "Winning is the only option";
			foreach (GameObject goo in Level1Enemies) {
				goo.SetActive (true);
			}

		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 1) {
            timeLeft = 160.0f;

            BazookaButton.SetActive(false);
            SniperButton.SetActive(false);
            DisableAllGameobjectsInArray(hideInStartLevels);
            totalKillsNeeded = Level2Enemies.Length;
			Objective.text = "Terrorists set up a base camp in that sea area, locate them and show your fury commando!";
			CompleteText.text = "Next missions are trickier! Prove yourself as a military commando!";
			FaildedText.text = "Time is less, be quick!";
			foreach (GameObject goo in Level2Enemies) {
				goo.SetActive (true);
			}

		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 2) {
            timeLeft = 160.0f;
            BazookaButton.SetActive(true);
            SniperButton.SetActive(true);
            // The fighter wave appears 18 s after this call, in scaled time.
            Invoke ("EnemyFighter",18f);
			totalKillsNeeded = Level3Enemies.Length;
			Objective.text = "Shoot enemies that are on ships!";
			CompleteText.text = "Fantastic job! Attack with more powerful weapons!";
			FaildedText.text = "Stay alert for surprise attacks";
			foreach (GameObject goo in Level3Enemies) {
				goo.SetActive (true);
			}
            DisableAllGameobjectsInArray(hideInStartLevels);
        }
		if (PlayerPrefs.GetInt ("SelectedLevel") == 3) {
            timeLeft = 160.0f;

            BazookaButton.SetActive(false);
            SniperButton.SetActive(false);
            // Levels 3, 5 and 9 hide HideInOther. Levels 0, 1, 2, 4 and 6 hide hideInStartLevels.
            // Levels 7 and 8 hide neither.
            DisableAllGameobjectsInArray(HideInOther);
            totalKillsNeeded = Level4Enemies.Length;
			Objective.text = "Be careful of the hidden attack! Fire with full force!";
			CompleteText.text = "That was bravo!";
			FaildedText.text = "Try again with more skills";

			foreach (GameObject goo in level4Tanks) {
				goo.SetActive (true);
			}

			foreach (GameObject goo in Level4Enemies) {
				goo.SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 4) {
            timeLeft = 160.0f;
            totalKillsNeeded = Level5Enemies.Length;
            DisableAllGameobjectsInArray(hideInStartLevels);
            Objective.text = "The sea ship shows the picture of battleground! Save the lives of innocent passengers! By Killing In Short Period Of Time So that enemies would not harm passengers!";
			CompleteText.text = "Intelligent approach my commando!";
			FaildedText.text = "Be quick at killing – losing is not an option";
			foreach (GameObject goo in Level5Enemies) {
				goo.SetActive (true);
			}

			foreach (GameObject goo in level5Obj) {
				goo.SetActive (true);
			}

		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 5) {
            timeLeft = 160.0f;

            BazookaButton.SetActive(true);
            SniperButton.SetActive(true);
            DisableAllGameobjectsInArray(HideInOther);
            totalKillsNeeded = Level6Enemies.Length;
			Objective.text = "Now they are equipped with jets! Give them a horrible lesson!";
			CompleteText.text = "Congratulations! Keep up the good work hero!";
			FaildedText.text = "Try sneaking and other tactics";
            foreach (GameObject goo in Level6Enemies) {
				goo.SetActive (true);
			}
			// For this level, EnemyFighter also schedules NextWave, so a second group arrives 10 s
			// after the first.
			Invoke ("EnemyFighter", 18f);
		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 6) {
            timeLeft = 160.0f;

            BazookaButton.SetActive(false);
            SniperButton.SetActive(false);
            DisableAllGameobjectsInArray(hideInStartLevels);
            totalKillsNeeded = Level7Enemies.Length;
			Objective.text = "Take headshots to accomplish the war!";
			CompleteText.text = "That was electrifying!";
			FaildedText.text = "Come back with more powerful weapons";
            foreach (GameObject goo in Level7Enemies) {
				goo.SetActive (true);
			}

		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 7) {
            BazookaButton.SetActive(false);
            SniperButton.SetActive(false);
            totalKillsNeeded = Level8Enemies.Length;
			Objective.text = "Survive with the terrorist’s assault! Bunch of them are at the frontline!";
			CompleteText.text = "Nicely done! You have gained victory in your missions";
			FaildedText.text = "Learn from your mistakes- You can still do it! Try again";

			foreach (GameObject goo in Level8Enemies) {
				goo.SetActive (true);
			}

            foreach (GameObject goo in Level8obj)
            {
                goo.SetActive(true);
            }
        }
		if (PlayerPrefs.GetInt ("SelectedLevel") == 8) {
            BazookaButton.SetActive(false);
            SniperButton.SetActive(false);
            totalKillsNeeded = Level9Enemies.Length;
			Objective.text = "This mission is tough my commander! Attack with the rifle!";
			CompleteText.text = "Blow all the remaining enemies! Gather your courage!";
			FaildedText.text = "That’s not done! Try more";
			foreach (GameObject goo in Level9Enemies) {
				goo.SetActive (true);
			}
            foreach (GameObject goo in Level9obj)
            {
                goo.SetActive(true);
            }
        }
		if (PlayerPrefs.GetInt ("SelectedLevel") == 9) {
            timeLeft = 180.0f;
            BazookaButton.SetActive(true);
            SniperButton.SetActive(true);
            DisableAllGameobjectsInArray(HideInOther);
            totalKillsNeeded = Level10Enemies.Length;
			Objective.text = "Hurry up! There is no time! Jets and tanks are ready to attack you! Show your power in this battlefield!";
			CompleteText.text = "Victory is all yours commando!";
			FaildedText.text = "Struggle again to win!";

            foreach (GameObject goo in Level10Enemies)
            {
                goo.SetActive(true);
            }

            foreach (GameObject goo in Level10Obj) {
				goo.SetActive (true);
			}

			Invoke ("EnemyFighter", 30f);
		}
        // The pause panel repeats the level's objective text.
        PauseObjective.text = Objective.text;

		allenemies = GameObject.FindGameObjectsWithTag("Finish");
		Debug.Log ("all enem : " + allenemies.Length);
	}

	/// <summary>
	/// Turns off only the enemy sets of the current level; the level's values, texts and spawn
	/// point are left as they are. For level index 5 it also cancels the pending fighter wave.
	/// </summary>
	public void DisableSelectedLevelEnemy(){
		if (PlayerPrefs.GetInt ("SelectedLevel") == 0) {
			foreach (GameObject goo in Level1Enemies) {
				goo.SetActive (false);
			}
			
		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 1) {
			foreach (GameObject goo in Level2Enemies) {
				goo.SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 2) {
			foreach (GameObject goo in Level3Enemies) {
				goo.SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 3) {
			foreach (GameObject goo in level4Tanks) {
				goo.SetActive (false);
			}
			foreach (GameObject goo in Level4Enemies) {
				goo.SetActive (false);
			}
		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 4) {
			foreach (GameObject goo in Level5Enemies) {
				goo.SetActive (false);
			}

			foreach (GameObject goo in level5Obj) {
				goo.SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 5) {
			foreach (GameObject goo in Level6Enemies) {
				goo.SetActive (false);
			}

			CancelInvoke ("EnemyFighter");
		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 6) {
			foreach (GameObject goo in Level7Enemies) {
				goo.SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 7) {
			foreach (GameObject goo in Level8Enemies) {
				goo.SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 8) {
			foreach (GameObject goo in Level9Enemies) {
				goo.SetActive (false);
			}

		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 9) {
			foreach (GameObject goo in Level10Enemies) {
				goo.SetActive (false);
			}

			foreach (GameObject goo in Level10Obj) {
				goo.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Runs by Invoke from EnableSelectedLevelEnemy. It activates the delayed enemy group for level
	/// index 2, 5 or 9.
	/// </summary>
	void EnemyFighter(){
		if (PlayerPrefs.GetInt ("SelectedLevel") == 2) {
			foreach (GameObject goo in Level3EnemyFighters) {
				goo.SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 5) {
			foreach (GameObject goo in level6Obj) {
				goo.SetActive (true);
			}
			Invoke ("NextWave", 10f);
		}
		if (PlayerPrefs.GetInt ("SelectedLevel") == 9) {
			foreach (GameObject goo in Level10Wave) {
				goo.SetActive (true);
			}
		}
	}

	void NextWave(){
		if (PlayerPrefs.GetInt ("SelectedLevel") == 5) {
			foreach (GameObject goo in level6Obj1) {
				goo.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Each array passed here, and each element in it, must be assigned in the inspector, because
	/// foreach on a null array throws.
	/// </summary>
	void DisableAllGameobjectsInArray(GameObject[] objects){
		foreach (GameObject goo in objects) {
			goo.SetActive (false);
		}
	}
	public void Menu(){
		// Time.timeScale is kept across scene loads, so it is set back to 1 before leaving.
		// Otherwise the next scene would start frozen.
		Time.timeScale = 1;
		AdManager.Ads ();
		SceneManager.LoadScene (1);
	}
	public void Restart(){
		Time.timeScale = 1;

		AdManager.Ads ();
		// Restart and Next both load build index 3. Which level plays there depends on the saved
		// SelectedLevel.
		SceneManager.LoadScene (3);
	}
	public void Pause(){
		showZoomImage = false;

		Paused.SetActive (true);
		Time.timeScale = 0;
	}

	public void Resume(){
		// Restarts the countdown that Pause stopped.
		showZoomImage = true;

		Paused.SetActive (false);
		Time.timeScale = 1;
	}

	public void Next(){

		AdManager.Ads ();
		Time.timeScale = 1;
		SceneManager.LoadScene (3);
	}

	public void objectiveOK(){
		// Shows the enemies that Start hid, and runs the level setup again. That restores the
		// level's timeLeft, and for level indices 2, 5 and 9 it schedules another fighter wave.
		EnableSelectedLevelEnemy ();
		showZoomImage = true;
		// Enables the movement script on "Player", then starts time.
		GameObject.Find ("Player").GetComponent<FPSInputControllerMobile> ().enabled = true;
		Time.timeScale = 1f;
	}

	public void HeadshotSound(){
		audiosourse.PlayOneShot (headshot, 1f);
	}



	/// <summary>
	/// Activates the jet of the current level for each wave flag already set. SetActive(true) on a
	/// jet that is already active changes nothing.
	/// </summary>
	void PlayerJetPress(){
		if (PlayerPrefs.GetInt ("SelectedLevel") == 0) {
			if (isjetWave1) {
				Level1Jet.SetActive (true);	
			}
			if (isjetWave2) {
				Level1Jet2.SetActive (true);	
			}
			if (IsjetWave3) {
				Level1Jet3.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("SelectedLevel") == 1) {
			if (isjetWave1) {
				Level2Jet.SetActive (true);	
			}
			if (isjetWave2) {
				Level2Jet2.SetActive (true);	
			}
			if (IsjetWave3) {
				Level2Jet3.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("SelectedLevel") == 2) {
			if (isjetWave1) {
				Level3Jet.SetActive (true);	
			}
			if (isjetWave2) {
				Level3Jet2.SetActive (true);	
			}
			if (IsjetWave3) {
				Level3Jet3.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("SelectedLevel") == 3) {
			if (isjetWave1) {
				Level4Jet.SetActive (true);	
			}
			if (isjetWave2) {
				Level4Jet2.SetActive (true);	
			}
			if (IsjetWave3) {
				Level4Jet3.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("SelectedLevel") == 4) {
			if (isjetWave1) {
				Level5Jet.SetActive (true);	
			}
			if (isjetWave2) {
				Level5Jet2.SetActive (true);	
			}
			if (IsjetWave3) {
				Level5Jet3.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("SelectedLevel") == 5) {
			if (isjetWave1) {
				Level6Jet.SetActive (true);	
			}
			if (isjetWave2) {
				Level6Jet2.SetActive (true);	
			}
			if (IsjetWave3) {
				Level6Jet3.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("SelectedLevel") == 6) {
			if (isjetWave1) {
				Level7Jet.SetActive (true);	
			}
			if (isjetWave2) {
				Level7Jet2.SetActive (true);	
			}
			if (IsjetWave3) {
				Level7Jet3.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("SelectedLevel") == 7) {
			if (isjetWave1) {
				Level8Jet.SetActive (true);	
			}
			if (isjetWave2) {
				Level8Jet2.SetActive (true);	
			}
			if (IsjetWave3) {
				Level8Jet3.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("SelectedLevel") == 8) {
			if (isjetWave1) {
				Level9Jet.SetActive (true);	
			}
			if (isjetWave2) {
				Level9Jet2.SetActive (true);	
			}
			if (IsjetWave3) {
				Level9Jet3.SetActive (true);
			}
		}

		if (PlayerPrefs.GetInt ("SelectedLevel") == 9) {
			if (isjetWave1) {
				Level10Jet.SetActive (true);	
			}
			if (isjetWave2) {
				Level10Jet2.SetActive (true);	
			}
			if (IsjetWave3) {
				Level10Jet3.SetActive (true);
			}
		}
	}
	/// <summary>
	/// PurchasedJet 0 hides all three buttons, and values 1 to 3 show only the matching button. Any
	/// other value leaves the buttons as they are.
	/// </summary>
	public void CheckForPlayerJets(){
		if (PlayerPrefs.GetInt("PurchasedJet") == 0) {
			Jet1Button.SetActive (false);
			Jet2Button.SetActive (false);
			Jet3Button.SetActive (false);
		} else if (PlayerPrefs.GetInt ("PurchasedJet") == 1) {
			print ("jetPurchased");
			Jet1Button.SetActive (true);
			Jet2Button.SetActive (false);
			Jet3Button.SetActive (false);
		}else if (PlayerPrefs.GetInt ("PurchasedJet") == 2) {
			Jet1Button.SetActive (false);
			Jet2Button.SetActive (true);
			Jet3Button.SetActive (false);
		}else if (PlayerPrefs.GetInt ("PurchasedJet") == 3) {
			Jet1Button.SetActive (false);
			Jet2Button.SetActive (false);
			Jet3Button.SetActive (true);
		}
	}
public void PlayerJet1Press(){
		// The flag is set before PlayerJetPress, so that call includes this jet.
		isjetWave1 =true;
		PlayerJetPress ();
		Jet1Button.SetActive (false);
		// With PurchasedJet 2 the second button appears next. Any other value resets PurchasedJet
		// to 0, which uses up the purchase.
		if (PlayerPrefs.GetInt ("PurchasedJet") == 2) {
			Jet2Button.SetActive (true);	
		} else {
			PlayerPrefs.SetInt ("PurchasedJet",0);
		}
	}

	public void PlayerJet2Press(){
		isjetWave2 = true;
		PlayerJetPress ();
		// With PurchasedJet 3 the third button appears after this one is used.
		if (PlayerPrefs.GetInt ("PurchasedJet") == 3) {
			Jet3Button.SetActive (true);
		}
		Jet2Button.SetActive (false);


	}
	public void PlayerJet3Press(){
		IsjetWave3=true;
		Jet3Button.SetActive (false);
		PlayerJetPress ();
		// Brings back the first button, whose next press also resets PurchasedJet to 0.
		Jet1Button.SetActive (true);
	}

    private void GiveMoreTime()
    {
        // Called by the rewarded-video event. With 20.5 s left, the player gets 80.5 s.
        timeLeft += 60;
    }

    public void NoTimeGiven()
    {
        // Set to 19 so that the t == 20 check in Update does not open the dialog again.
        timeLeft = 19;
        needTimeDialog.SetActive(false);
        Time.timeScale = 1;
    }

    void ClearLevel()
    {
        // Unlocks the next level the same way a win does, but adds no coins, then reloads the
        // gameplay scene.
        PlayerPrefs.SetInt("UnlockLevel" + (PlayerPrefs.GetInt("SelectedLevel") + 1), 1);
        SceneManager.LoadScene(3);
    }

    /// <summary>
    /// Swaps the sniper and its shoot button for the bazooka and its fire button.
    /// </summary>
    public void BazookaPress()
    {
       SniperShootButton.SetActive(false);
       Bazooka.SetActive(true);
       snipers.SetActive(false);
       BazookaFireButton.SetActive(true);
    }

    /// <summary>
    /// Reverses BazookaPress: it hides the bazooka and its fire button and shows the sniper and the
    /// sniper shoot button.
    /// </summary>
    public void SniperPress()
    {
        BazookaFireButton.SetActive(false);
        Bazooka.SetActive(false);
        snipers.SetActive(true);
        SniperShootButton.SetActive(true);
    }
}
