// The scenes, built in code as Unity would load them from scene files: each scene gets the objects
// that its scripts' fields name (named after the field) and its buttons wired to the methods they call.
// Build indices: 0 Storyline, 1 MainMenu, 2 Garage, 3 LevelSelection, 4 Gameplay. No game rule lives here.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TowerDefenceTemplate;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each builder runs only inside Engine.Load, which first clears the previous scene's objects,
	/// so every builder starts from an empty scene.
	/// </summary>
	public static void Register ()
	{
		Engine.AddScene (0, "Storyline", Storyline);
		Engine.AddScene (1, "MainMenu", MainMenu);
		Engine.AddScene (2, "Garage", Garage);
		Engine.AddScene (3, "LevelSelection", LevelSelection);
		Engine.AddScene (4, "Gameplay", Gameplay);
	}

	static void Storyline ()
	{
		var story = Make<StorylineManager> ("StorylineManager");
		story.gameObject.AddComponent<AudioSource> ();
		story.storylineStatements = "The enemy has taken the coast. You are the last sniper of the unit.";
		Fill (story);
		MakeButton ("Close", null, story.CloseStoryLine);
	}

	static void MainMenu ()
	{
		var menu = Make<mainMenu> ("mainMenu");
		// soundBtn is set before Fill, which fills only fields that are still null, so the field
		// keeps this Sound button rather than getting a new bare object.
		menu.soundBtn = MakeButton ("Sound", null, menu.ChangeSound);
		Fill (menu);
		MakeButton ("Play", null, menu.Play);
		MakeButton ("Quit", null, menu.Quit);
		MakeButton ("More", null, menu.More);
		MakeButton ("More1", null, menu.More1);
		MakeButton ("More2", null, menu.More2);
		MakeButton ("Rate", null, menu.Rate);
	}

	static void Garage ()
	{
		var garage = Make<Garage> ("Garage");
		// Each list has one price per tier, starting with a price of 0 at index 0, and four
		// entries to match the four objects made below for Cars, Health and Jet.
		garage.CarPrice = new[] { 0, 200, 400, 800 };
		garage.healtPrice = new[] { 0, 100, 200, 300 };
		garage.JetPrice = new[] { 0, 150, 300, 450 };
		garage.Cars = Objects ("Cars", 4, null);
		garage.Health = Objects ("Health", 4, null);
		garage.Jet = Objects ("Jet", 4, null);
		// buyButton and selectButton are set before Fill for the same reason as soundBtn, and the
		// Price text is a child of the buy button, so it shows and hides with it.
		garage.buyButton = MakeButton ("Buy", null, garage.ButtonBuyGun).gameObject;
		Make<Text> ("Price", garage.buyButton.transform);
		garage.selectButton = MakeButton ("Select", null, garage.ButtonSelect).gameObject;
		Fill (garage);
		// HealthWindow, JetWindow, GunSelectionWindow and UpgradeWidow are not set in this method,
		// so these lines rely on Fill having given them objects and must come after it.
		garage.HealthWindow.SetActive (false);
		garage.JetWindow.SetActive (false);
		Transform guns = garage.GunSelectionWindow.transform, upgrades = garage.UpgradeWidow.transform;
		// Moved under the gun window so that hiding the window also hides them, since a tap checks
		// activeInHierarchy.
		garage.buyButton.transform.SetParent (guns);
		garage.selectButton.transform.SetParent (guns);
		MakeButton ("Next", guns, garage.CarNext);
		MakeButton ("Prev", guns, garage.CarPrev);
		// i is copied into tier because a for loop has one variable for the whole loop; lambdas
		// that captured i would all see its final value 4 and call BuyHealth(4) and BuyJet(4).
		for (int i = 1; i <= 3; i++) {
			int tier = i;
			// Health1 to Health3 share names with objects made above by Objects, and Named prefers
			// the button. These buttons sit in HealthWindow, which starts inactive, so a tap
			// reports them hidden until the window is shown.
			MakeButton ("Health" + i, garage.HealthWindow.transform, () => garage.BuyHealth (tier));
			MakeButton ("Jet" + i, garage.JetWindow.transform, () => garage.BuyJet (tier));
		}
		MakeButton ("HealthWindow", upgrades, garage.HealthWindowPress);
		MakeButton ("JetWindow", upgrades, garage.JetWindowPress);
		MakeButton ("Back", null, garage.Back);
		MakeButton ("Start", null, garage.StartGame);
	}

	static void LevelSelection ()
	{
		var levels = Make<LevelManager> ("LevelManager");
		var helper = Make<RewardedVideoHelper> ("RewardedVideoHelper");
		levels.LevelButtons = new Button[10];
		for (int i = 0; i < 10; i++) {
			int number = i + 1;
			// number is copied per iteration, as tier is in Garage, so button Level3 calls
			// OpenLevel(3).
			levels.LevelButtons [i] = MakeButton ("Level" + number, null, () => levels.OpenLevel (number));
		}
		MakeButton ("Back", null, levels.BackButton);
		MakeButton ("SkipLevel", null, helper.WatchForClearLevel);
	}

	static void Gameplay ()
	{
		var game = Make<GameplayManager> ("GameplayManager");
		var helper = Make<RewardedVideoHelper> ("RewardedVideoHelper");
		game.audiosourse = game.gameObject.AddComponent<AudioSource> ();
		// aim finds this object by the name Player and turns it toward its target.
		var player = new GameObject ("Player") { tag = "Player" };
		player.AddComponent<FPSInputControllerMobile> ().enabled = false;
		player.AddComponent<HealthManager> ();
		// Raycast skips a collider that holds the ray's origin, so a gun inside this radius-1
		// sphere does not hit its own player.
		player.AddComponent<Collider> ().radius = 1f;

		// One gun per garage gun, under the player and facing where the player looks.
		game.snipers = new GameObject ("snipers");
		game.snipers.transform.SetParent (player.transform);
		game.guns = Objects ("guns", 4, game.snipers.transform).Select (g => g.AddComponent<Gun> ()).ToArray ();
		foreach (Gun gun in game.guns)
			gun.gameObject.SetActive (false);
		game.gunHanddle = Make<GunHanddle> ("gunHanddle");
		// This is a single empty slot. GunHanddle.Shoot fires Guns[0], so a gun has to be put
		// there before SniperShootButton is tapped.
		game.gunHanddle.Guns = new Gun[1];

		// The bazooka fires a player missile from a little in front of the player.
		game.Bazooka = new GameObject ("Bazooka");
		game.Bazooka.transform.SetParent (player.transform);
		// 3 units is past the player's radius-1 collider plus a default radius-0.5 missile
		// collider (1.5), so a missile starting here does not begin by overlapping the player.
		game.Bazooka.transform.position = new Vector3 (0, 0, 3);
		var launcher = game.Bazooka.AddComponent<GunManager> ();
		launcher.fireDelay = 1f;
		launcher.bulletObj = new GameObject ("BazookaMissile");
		var rocket = launcher.bulletObj.AddComponent<missile> ();
		rocket.IsPlayerMissile = true;
		rocket.RocketSpeed = 30;
		rocket.Body = new GameObject ("Body");
		rocket.Body.transform.SetParent (launcher.bulletObj.transform);
		launcher.bulletObj.AddComponent<Collider> ();
		// The missile is a template kept inactive, and Engine.Step and Physics see only active
		// objects, so it neither updates nor collides where it stands.
		launcher.bulletObj.SetActive (false);

		game.SniperShootButton = MakeButton ("SniperShootButton", null, game.gunHanddle.Shoot).gameObject;
		// The two listeners run in the order added, so one tap starts firing and then stops it,
		// standing in for a press and a release.
		game.BazookaFireButton = MakeButton ("BazookaFireButton", null, launcher.StartFiring, launcher.StopFiring).gameObject;
		game.BazookaButton = MakeButton ("BazookaButton", null, game.BazookaPress).gameObject;
		game.SniperButton = MakeButton ("SniperButton", null, game.SniperPress).gameObject;
		game.Jet1Button = MakeButton ("Jet1Button", null, game.PlayerJet1Press).gameObject;
		game.Jet2Button = MakeButton ("Jet2Button", null, game.PlayerJet2Press).gameObject;
		game.Jet3Button = MakeButton ("Jet3Button", null, game.PlayerJet3Press).gameObject;

		// Each level: a player position 1000 units from the others, and its enemies 40 units in front.
		game.HeadshotForLevel = new[] { 2, 2, 2, 2, 3, 3, 3, 3, 3, 3 };
		game.PlayerPositionsLevel = Objects ("PlayerPositionsLevel", 10, null).Select (g => g.transform).ToArray ();
		for (int level = 0; level < 10; level++) {
			Vector3 at = new Vector3 (1000 * level, 0, 0);
			game.PlayerPositionsLevel [level].position = at;
			var enemies = Objects ("Level" + (level + 1) + "Enemies", 3, null);
			for (int i = 0; i < enemies.Length; i++) {
				enemies [i].tag = "Finish";
				// Enemies sit at x offsets -5, 0 and 5, 40 ahead; for level 2 (index 1), enemy 2
				// stands at (1005, 0, 40).
				enemies [i].transform.position = at + new Vector3 (5 * i - 5, 0, 40);
				enemies [i].AddComponent<Enemy> ();
				enemies [i].AddComponent<Collider> ().radius = 0.8f;
				// The head is a child of its enemy, so Gun.Shoot can hand a headshot to the
				// parent's Enemy, and a killed, deactivated enemy hides its head. Their centres
				// are 1.2 apart against radii 0.8 + 0.3 = 1.1, so head and body never overlap.
				var head = Make<Collider> (enemies [i].name + "Head", enemies [i].transform);
				head.tag = "Head";
				head.radius = 0.3f;
				head.transform.position = enemies [i].transform.position + new Vector3 (0, 1.2f, 0);
			}
			// Each LevelNEnemies field, for N from 1 to 10, must be a public field of
			// GameplayManager with exactly this name, or GetField finds nothing.
			typeof(GameplayManager).GetField ("Level" + (level + 1) + "Enemies").SetValue (game, enemies);
		}
		// Enemy fighters of levels 3, 6 (two waves) and 10, high in front of the player.
		foreach (string wave in new[] { "Level3EnemyFighters", "level6Obj", "level6Obj1", "Level10Wave" }) {
			// The level index comes from the wave name: Level3EnemyFighters gives 2, Level10Wave
			// gives 9, and both level6 waves give 5. Fighter 1 of Level10Wave stands at (9010, 20,
			// 80).
			int level = wave == "Level3EnemyFighters" ? 2 : wave == "Level10Wave" ? 9 : 5;
			var fighters = Objects (wave, 2, null);
			for (int i = 0; i < fighters.Length; i++) {
				fighters [i].tag = "EnemyPlane";
				fighters [i].transform.position = new Vector3 (1000 * level + 20 * i - 10, 20, 80);
				fighters [i].AddComponent<Collider> ().radius = 3f;
			}
			typeof(GameplayManager).GetField (wave).SetValue (game, fighters);
		}
		foreach (string scenery in new[] { "level4Tanks", "level5Obj", "Level10Obj", "Level9obj", "Level8obj", "hideInStartLevels", "HideInOther" })
			typeof(GameplayManager).GetField (scenery).SetValue (game, Objects (scenery, 1, null));

		// Fill comes after every field set above, so it adds only the fields still null, such as
		// the panels, texts and actionCam used below, and keeps the ones built here.
		Fill (game);
		game.actionCam.enabled = false;
		// Every public field whose name starts with Level and contains Jet is cast to GameObject
		// and hidden. Fill named each object after its field, so show lists it as a jet once it is
		// active.
		foreach (FieldInfo jet in typeof(GameplayManager).GetFields ().Where (f => f.Name.StartsWith ("Level") && f.Name.Contains ("Jet")))
			((GameObject)jet.GetValue (game)).SetActive (false);
		// Texts go under their panels so that hiding a panel at the end also hides its text.
		game.CompleteText.transform.SetParent (game.Completed.transform);
		game.FaildedText.transform.SetParent (game.Failed.transform);
		game.PauseObjective.transform.SetParent (game.Paused.transform);
		game.PauseObjectiveKills.transform.SetParent (game.Paused.transform);

		// The objective screen: OK starts the mission and closes it.
		var objective = new GameObject ("ObjectiveScreen");
		game.ObjectiveKills.transform.SetParent (objective.transform);
		// objectiveOK runs first, and then the screen hides itself.
		MakeButton ("OK", objective.transform, game.objectiveOK, () => objective.SetActive (false));
		MakeButton ("Pause", null, game.Pause);
		// Resume, Next and SkipLevel sit under Paused, Completed and Failed, so a tap reports them
		// hidden until that panel is shown.
		MakeButton ("Resume", game.Paused.transform, game.Resume);
		MakeButton ("Menu", null, game.Menu);
		MakeButton ("Restart", null, game.Restart);
		MakeButton ("Next", game.Completed.transform, game.Next);
		MakeButton ("SkipLevel", game.Failed.transform, helper.WatchForClearLevel);
		Transform dialog = game.needTimeDialog.transform;
		// Watch starts the rewarded video, hides the dialog and resumes, in that order.
		MakeButton ("Watch", dialog, helper.WatchForExtraTime, () => game.needTimeDialog.SetActive (false), game.Resume);
		MakeButton ("No", dialog, game.NoTimeGiven);
		// The panels are hidden last, once their buttons and texts are under them, so those
		// children start hidden too.
		foreach (GameObject panel in new[] { game.Completed, game.Failed, game.Paused, game.needTimeDialog })
			panel.SetActive (false);
	}

	static T Make<T> (string name, Transform parent = null) where T : Component, new ()
	{
		var g = new GameObject (name);
		g.transform.SetParent (parent);
		return g.AddComponent<T> ();
	}

	/// <summary>
	/// Makes count new objects named field plus index; for example, Objects("Cars", 4, null) gives
	/// Cars0 to Cars3.
	/// </summary>
	static GameObject[] Objects (string field, int count, Transform parent)
	{
		return Enumerable.Range (0, count).Select (i => {
			var g = new GameObject (field + i);
			g.transform.SetParent (parent);
			return g;
		}).ToArray ();
	}

	static Button MakeButton (string name, Transform parent, params Action[] calls)
	{
		var button = Make<Button> (name, parent);
		button.gameObject.AddComponent<Image> ();
		foreach (Action call in calls)
			button.onClick.AddListener (call);
		return button;
	}

	// Fills a script's unset fields, as a scene file would: an object named after the field, with the
	// component that the field's type is.
	static void Fill (MonoBehaviour script)
	{
		// Only public fields (static ones too, as Type.GetFields returns them) that are null now
		// get filled; value-type fields are never null and are skipped.
		foreach (FieldInfo f in script.GetType ().GetFields ().Where (f => f.GetValue (script) == null)) {
			// A GameObject field gets a new object, and a Component field gets a new object
			// carrying that component through AddComponent made generic on the field type. Any
			// other UnityEngine.Object field gets a bare instance named after the field, while
			// strings and arrays stay null.
			if (f.FieldType == typeof(GameObject))
				f.SetValue (script, new GameObject (f.Name));
			else if (typeof(Component).IsAssignableFrom (f.FieldType))
				f.SetValue (script, typeof(GameObject).GetMethod ("AddComponent").MakeGenericMethod (f.FieldType).Invoke (new GameObject (f.Name), null));
			else if (typeof(UnityEngine.Object).IsAssignableFrom (f.FieldType)) {
				var asset = (UnityEngine.Object)Activator.CreateInstance (f.FieldType);
				asset.name = f.Name;
				f.SetValue (script, asset);
			}
		}
	}

	static GameObject Named (string name)
	{
		// Looks for an exact name among Engine.objects and prefers one with a Button, so tap
		// Health1 in the garage finds the button, not the Health1 object made by Objects. It gives
		// null when nothing matches.
		return Engine.objects.FirstOrDefault (g => g.name == name && g.GetComponent<Button> () != null)
			?? Engine.objects.FirstOrDefault (g => g.name == name);
	}

	// One typed command: tap NAME, wait SECONDS, slide VALUE, aim NAME, show. A tap or a slide is
	// followed by two frames, so that a scene it loads has started.
	public static void Command (string line)
	{
		// The line is split at the first space only, so the argument may hold spaces; with no
		// argument, arg is empty.
		string[] words = line.Trim ().Split (new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words [1].Trim () : "";
		GameObject target = Named (arg);
		if (words [0] == "tap") {
			Button button = target?.GetComponent<Button> ();
			if (button == null)
				Console.WriteLine ("no button " + arg);
			else if (!button.gameObject.activeInHierarchy || !button.interactable)
				Console.WriteLine (arg + " is hidden or locked: nothing happens");
			else
				button.onClick.Invoke ();
			// Run(2/30) steps two frames of 1/30 s. A load requested during the tap happens at the
			// end of the first frame, and the second calls Start on the new scene's scripts. These
			// frames run even when nothing was tapped.
			Engine.Run (2f / 30);
		} else if (words [0] == "wait") {
			// The invariant culture reads 0.5 the same way in every locale. wait 1 steps 30
			// frames, and while Time.timeScale is 0 those frames pass without advancing Time.time.
			Engine.Run (float.Parse (arg, CultureInfo.InvariantCulture));
		} else if (words [0] == "slide") {
			UnityEngine.Object.FindObjectOfType<Slider> ().value = float.Parse (arg, CultureInfo.InvariantCulture);
			Engine.Run (2f / 30);
		} else if (words [0] == "aim") {
			GameObject player = GameObject.Find ("Player");
			// A killed enemy is deactivated, so aiming at it afterwards prints this message
			// instead.
			if (player == null || target == null || !target.activeInHierarchy) {
				Console.WriteLine ("nothing to aim at " + arg);
				return;
			}
			// Only the player turns, and no frames run, unlike with tap. From (0, 0, 0), aiming at
			// Level1Enemies0Head at (-5, 1.2, 40) turns about 7.1 degrees left and 1.7 degrees up.
			player.transform.rotation = Quaternion.LookRotation (target.transform.position - player.transform.position);
		} else if (words [0] == "show") {
			// An object that matches more than one check below is printed on more than one line.
			foreach (GameObject g in Engine.objects.Where (g => g.activeInHierarchy)) {
				if (g.GetComponent<Text> () != null)
					Console.WriteLine ("text " + g.name + ": " + g.GetComponent<Text> ().text);
				if (g.tag == "Finish" || g.tag == "EnemyPlane")
					Console.WriteLine ((g.tag == "Finish" ? "enemy " : "fighter ") + g.name + " at " + g.transform.position);
				if (g.name.StartsWith ("Level") && g.name.Contains ("Jet"))
					Console.WriteLine ("jet " + g.name);
				Button b = g.GetComponent<Button> ();
				if (b != null)
					Console.WriteLine ("button " + g.name + (b.interactable ? "" : " (locked)") + (b.image.sprite != null ? " [" + b.image.sprite.name + "]" : ""));
			}
		} else {
			Console.WriteLine ("commands: tap NAME, wait SECONDS, slide VALUE, aim NAME, show, quit");
		}
	}
}
