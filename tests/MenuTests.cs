/*
 * Starts each menu scene with chosen saved values and taps its buttons, checking the scene loaded
 * next, the saved coins and unlocks, and the lines logged for ads, sounds and links.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StorylineTypesOnFirstLaunchAndCloseOpensTheMenuForGood ()
	{
		Play.Start (0);
		var story = Play.Get<StorylineManager> ();
		Play.Type ("wait 2");
		// After two seconds the text is only partly typed: at least one character and short of the
		// full statement.
		Assert.InRange (story.storylineText.text.Length, 1, story.storylineStatements.Length - 1);
		Play.Type ("wait 10");
		Assert.Equal (story.storylineStatements, story.storylineText.text);
		Play.Type ("tap Close");
		Assert.Equal (1, Engine.loadedScene);
		// Saved values survive Engine.Load because Start is not called again, so reopening scene 0
		// moves straight on to scene 1.
		Engine.Load (0);
		Engine.Run (0.1f);
		Assert.Equal (1, Engine.loadedScene);
	}

	[Fact]
	public void MainMenuSoundLinksQuitAndPlay ()
	{
		Play.Start (1);
		var menu = Play.Get<mainMenu> ();
		Assert.Equal (1, Play.Count ("Ad: banner"));
		Play.Type ("tap Sound");
		Assert.Equal ("soundOff", menu.soundBtn.image.sprite.name);
		Assert.Equal (0, AudioListener.volume);
		Play.Type ("tap Sound", "tap More", "tap More1", "tap More2", "tap Rate", "tap Quit");
		Assert.Equal ("soundOn", menu.soundBtn.image.sprite.name);
		Assert.Equal (1, AudioListener.volume);
		// More, More1, More2 and Rate each log one link, which makes four.
		Assert.Equal (4, Play.Count ("OpenURL https://"));
		Assert.True (Engine.quit);
		Engine.quit = false;
		Play.Type ("tap Play");
		Assert.Equal (2, Engine.loadedScene);
	}

	[Fact]
	public void GarageBuysAndSelectsAGunAndUpgradesThenLeaves ()
	{
		Play.Start (2, "Coins", 450);
		Assert.True (Play.Find ("Select").activeSelf && !Play.Find ("Buy").activeSelf);
		// From the first gun, Prev wraps round to the last, Cars3; the two Next taps below then
		// land on car 1.
		Play.Type ("tap Prev");
		Assert.True (Play.Find ("Cars3").activeSelf);
		Play.Type ("tap Next", "tap Next", "tap Buy", "tap Select");
		// 450 less 200 for car 1 leaves 250, and the health and jet upgrades then take the
		// remaining 250.
		Assert.Equal (250, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PurchasedCar1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("selectedCar"));
		Assert.False (Play.Find ("GunSelectionWindow").activeSelf);
		Play.Type ("tap HealthWindow", "tap Health1", "tap JetWindow", "tap Jet1");
		Assert.False (Play.Find ("HealthWindow").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("PurchasedHealth"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PurchasedJet"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Coins"));
		Play.Type ("tap Back");
		Assert.Equal (1, Play.Count ("Ad: shown at placement 1"));
		Assert.Equal (1, Engine.loadedScene);
		Play.Start (2);
		Play.Type ("tap Start");
		Assert.Equal (3, Engine.loadedScene);
	}

	[Fact]
	public void PurchaseTakesABalanceEqualToThePriceAndRefusesOneLess ()
	{
		Play.Start (2, "Coins", 599);
		// Car 1 takes 200 of 599 and leaves 399; car 2 costs 400 (400 goes to 0 below), so the
		// second Buy is refused and logs once.
		Play.Type ("tap Next", "tap Buy", "tap Next", "tap Buy");
		Assert.Equal (399, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("PurchasedCar2"));
		Assert.Equal (1, Play.Count ("Insufficent"));
		PlayerPrefs.SetInt ("Coins", 400);
		Play.Type ("tap Buy");
		Assert.Equal (0, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PurchasedCar2"));
	}

	[Fact]
	public void LevelSelectionOpensUnlockedLevelsOnly ()
	{
		Play.Start (3, "UnlockLevel2", 1);
		var buttons = Play.Get<LevelManager> ().LevelButtons;
		Assert.True (buttons [0].interactable && buttons [2].interactable);
		Assert.False (buttons [1].interactable);
		// Level2 is locked, so its tap leaves scene 3 loaded; Level3 stores the zero-based 2 and
		// loads scene 4.
		Play.Type ("tap Level2");
		Assert.Equal (3, Engine.loadedScene);
		Play.Type ("tap Level3");
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedLevel"));
		Assert.Equal (4, Engine.loadedScene);
		Play.Start (3);
		Play.Type ("tap Back");
		Assert.Equal (1, Play.Count ("Ad: shown at placement 1"));
		Assert.Equal (2, Engine.loadedScene);
	}
}
