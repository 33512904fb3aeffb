/*
 * Plays the Gameplay scene at chosen levels through typed aims, taps, slides and waits. The tests
 * check the objective screen, the countdown, a win and three ways to lose, scoping, the bazooka,
 * reinforcement waves and bought jets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
	[Fact]
	public void EachLevelSetsUpBehindTheObjectiveScreenAndOkStartsIt ()
	{
		// Per level index 0 to 9: the starting seconds and whether the bazooka button shows.
		int[] times = { 160, 160, 160, 160, 160, 160, 160, 60, 60, 180 };
		bool[] weapons = { false, false, true, false, true, true, false, false, false, true };
		for (int level = 0; level < 10; level++) {
			Play.Start (4, "SelectedLevel", level, "selectedCar", level % 4);
			var game = Play.Get<GameplayManager> ();
			// Car and gun cycle every four levels, so level 5 uses gun 1.
			Assert.Same (game.guns [level % 4], game.gunHanddle.Guns [0]);
			Play.Type ("wait 2");
			// Two seconds behind the objective screen leave the countdown untouched.
			Assert.Equal (times [level], game.timeLeft);
			Assert.Equal (weapons [level], game.BazookaButton.activeSelf);
			Assert.NotEmpty (game.Objective.text);
			Assert.Empty (GameObject.FindGameObjectsWithTag ("Finish"));
			Play.Type ("tap OK", "wait 1");
			Assert.Equal (3, GameObject.FindGameObjectsWithTag ("Finish").Length);
			Assert.True (Play.Get<FPSInputControllerMobile> ().enabled);
			// This is one second after OK; the 0.9 to 1.2 window allows for frame-sized steps.
			Assert.InRange (game.timeLeft, times [level] - 1.2f, times [level] - 0.9f);
		}
	}

	[Fact]
	public void HeadshotsWinLevelOne ()
	{
		var game = Play.Mission (0, "Coins", 100);
		Play.Type ("aim Level1Enemies0Head", "tap SniperShootButton", "aim Level1Enemies1Head", "tap SniperShootButton", "wait 0.3");
		Assert.True (game.actionCam.enabled);
		Play.Type ("aim Level1Enemies2", "tap SniperShootButton", "wait 0.5");
		Assert.Equal ("3 / 10", game.bullets.text);
		Assert.Equal (2, Play.Count ("Sound: headshot"));
		Assert.True (game.Completed.activeSelf);
		Assert.Equal (600, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockLevel1"));
	}

	[Fact]
	public void MissionIsLostByBodyShotsTheEleventhShotOrTime ()
	{
		// There are three losses. The first is body shots on enemies 0 and 1 before a headshot on
		// 2. The second is eleven shots aimed at PlayerPositionsLevel1, where the eleventh loses.
		// The third is the clock: 160 s less 140 leaves 20, the extra-time dialog is refused, and
		// 20 more seconds run it out.
		string[][] losses = {
			new[] { "aim Level1Enemies0", "tap SniperShootButton", "aim Level1Enemies1", "tap SniperShootButton", "aim Level1Enemies2Head", "tap SniperShootButton" },
			new[] { "aim PlayerPositionsLevel1" }.Concat (Enumerable.Repeat ("tap SniperShootButton", 11)).ToArray (),
			new[] { "wait 140", "tap No", "wait 20" },
		};
		foreach (string[] loss in losses) {
			var game = Play.Mission (0);
			// Every line but the last must leave the mission running; only the last one loses it.
			Play.Type (loss.Take (loss.Length - 1).ToArray ());
			Play.Type ("wait 0.3");
			Assert.False (game.Failed.activeSelf);
			Play.Type (loss.Last (), "wait 0.5");
			Assert.True (game.Failed.activeSelf);
			Assert.Equal (0, Time.timeScale);
			Assert.Equal (0, PlayerPrefs.GetInt ("UnlockLevel1"));
		}
	}

	[Fact]
	public void PauseHoldsTheCountdownAndMenuRestartNextLeaveWithAnAd ()
	{
		var game = Play.Mission (0);
		Play.Type ("tap Pause", "wait 2");
		float held = game.timeLeft;
		Play.Type ("wait 2");
		Assert.Equal (held, game.timeLeft);
		Play.Type ("tap Resume", "wait 1");
		Assert.InRange (game.timeLeft, held - 1.2f, held - 0.9f);
		Play.Type ("tap Menu");
		Assert.Equal (1, Engine.loadedScene);
		// Menu leaves for scene 1 after one ad at placement 0, and Restart from a fresh mission
		// loads scene 3.
		Assert.Equal (1, Play.Count ("Ad: shown at placement 0"));
		Play.Mission (0);
		Play.Type ("tap Restart");
		Assert.Equal (3, Engine.loadedScene);
	}

	[Fact]
	public void SliderScopesInStepsTheZoomAndScopesOut ()
	{
		var game = Play.Mission (0);
		// Sliding to 0.5 and then 0.8 scopes in at zoom 2 and hides the objective; 0.3 drops to
		// zoom 1, and 0 scopes out.
		Play.Type ("slide 0.5", "slide 0.8", "wait 0.3");
		Assert.True (game.gunHanddle.isScoped);
		Assert.Equal (2, game.gunHanddle.zoom);
		Assert.False (game.Objective.gameObject.activeSelf);
		Play.Type ("slide 0.3");
		Assert.Equal (1, game.gunHanddle.zoom);
		Play.Type ("slide 0");
		Assert.False (game.gunHanddle.isScoped);
	}

	[Fact]
	public void BazookaShootsDownALevelThreeFighter ()
	{
		var game = Play.Mission (2);
		Play.Type ("tap BazookaButton");
		Assert.True (game.Bazooka.activeSelf && game.BazookaFireButton.activeSelf);
		Assert.False (game.snipers.activeSelf || game.SniperShootButton.activeSelf);
		// No fighter is up 17.5 s in; one more second, a bazooka shot and four seconds leave
		// exactly one.
		Play.Type ("wait 17.5");
		Assert.Empty (GameObject.FindGameObjectsWithTag ("EnemyPlane"));
		Play.Type ("wait 1", "tap BazookaFireButton", "wait 4");
		Assert.Single (GameObject.FindGameObjectsWithTag ("EnemyPlane"));
		Play.Type ("tap SniperButton");
		Assert.True (game.snipers.activeSelf && game.SniperShootButton.activeSelf);
		Assert.False (game.Bazooka.activeSelf);
	}

	[Fact]
	public void FightersReinforceLevelsSixAndTen ()
	{
		var game = Play.Mission (5);
		// At level index 5 the first group is up by 18.5 s and the second only by 28.5 s; level
		// index 9's wave appears between 29.5 and 30.5 s.
		Play.Type ("wait 18.5");
		Assert.True (game.level6Obj.All (f => f.activeSelf));
		Assert.DoesNotContain (game.level6Obj1, f => f.activeSelf);
		Play.Type ("wait 10");
		Assert.True (game.level6Obj1.All (f => f.activeSelf));
		game = Play.Mission (9);
		Play.Type ("wait 29.5");
		Assert.DoesNotContain (game.Level10Wave, f => f.activeSelf);
		Play.Type ("wait 1");
		Assert.True (game.Level10Wave.All (f => f.activeSelf));
	}

	[Fact]
	public void BoughtJetsCallInAirSupportInTheirChain ()
	{
		// With three bought jets only the Jet3 button shows at first. Tapping it calls Level1Jet3
		// and brings up Jet1, and the Jet1 tap leaves no jets saved.
		var game = Play.Mission (0, "PurchasedJet", 3);
		Assert.False (game.Jet1Button.activeSelf || game.Jet2Button.activeSelf);
		Play.Type ("tap Jet3Button");
		Assert.True (game.Level1Jet3.activeSelf && game.Jet1Button.activeSelf);
		Play.Type ("tap Jet1Button");
		Assert.True (game.Level1Jet.activeSelf);
		Assert.False (game.Jet1Button.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("PurchasedJet"));
	}
}
