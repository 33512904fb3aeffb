/*
 * Places bare objects with chosen components, positions, collider radii and tags into a running
 * scene, then steps time to check missiles, bullets, a firing gun, a tank, a walking enemy and the
 * player's health.
 */
using System.Linq;
using TowerDefenceTemplate;
using UnityEngine;
using Xunit;

public class ObjectTests
{
	/// <summary>
	/// The collider goes on before T, so T's OnEnable, which AddComponent runs on an active object,
	/// already finds it; a radius of 0 leaves the object without one.
	/// </summary>
	static T Place<T> (string name, float z, float radius = 0, string tag = "Untagged") where T : Component, new ()
	{
		var g = new GameObject (name) { tag = tag };
		g.transform.position = new Vector3 (0, 0, z);
		if (radius > 0)
			g.AddComponent<Collider> ().radius = radius;
		return g.AddComponent<T> ();
	}

	/// <summary>
	/// An empty child named Body under the owner; the tests read its active flag.
	/// </summary>
	static GameObject Body (Component owner)
	{
		var body = new GameObject ("Body");
		body.transform.SetParent (owner.transform);
		return body;
	}

	[Fact]
	public void MissileExplodesNearThePlayerAndHitsDirectly ()
	{
		var game = Play.Mission (0);
		var health = Play.Get<HealthManager> ();
		// Without a collider, a missile at z 8 moving at 10 costs 5 health within a second and
		// hides its Body; twenty seconds later the Body shows again and the missile is inactive.
		var near = Place<missile> ("near", 8);
		near.RocketSpeed = 10;
		near.Body = Body (near);
		Play.Type ("wait 1");
		Assert.Equal (95, health.health);
		Assert.Equal (0.95f, game.playerHealthIndicator.fillAmount, 3);
		Assert.False (near.Body.activeSelf);
		Play.Type ("wait 20");
		Assert.True (near.Body.activeSelf);
		Assert.False (near.gameObject.activeSelf);
		// With a 0.5 radius at z 1.2 the hit is direct: 20 more damage takes health from 95 to 75,
		// and the missile is destroyed.
		var hit = Place<missile> ("hit", 1.2f, 0.5f);
		Play.Type ("wait 0.1");
		Assert.Equal (75, health.health);
		Assert.DoesNotContain (hit.gameObject, Engine.objects);
		// A player rocket at 27 reaches a fighter at 30 with radius 3, and both are destroyed.
		var fighter = Place<Transform> ("fighter", 30, 3, "EnemyPlane");
		var rocket = Place<missile> ("rocket", 27, 0.5f);
		rocket.IsPlayerMissile = true;
		Play.Type ("wait 0.1");
		Assert.DoesNotContain (fighter.gameObject, Engine.objects);
		Assert.DoesNotContain (rocket.gameObject, Engine.objects);
		Place<Transform> ("plane", 50, 0, "EnemyPlane");
		// Next to a plane that has no collider, a player missile still bursts, and the player's
		// health stays at 75.
		var close = Place<missile> ("close", 48.5f);
		close.IsPlayerMissile = true;
		close.Body = Body (close);
		Play.Type ("wait 0.1");
		Assert.False (close.Body.activeSelf);
		Assert.Equal (75, health.health);
	}

	[Fact]
	public void PlayerMissileHitsItsTargetAndComesBack ()
	{
		Play.Mission (0);
		Place<Transform> ("target", 20, 0, "MissileTarget");
		var rocket = Place<PlayerMissile> ("rocket", 15);
		rocket.RocketSpeed = 10;
		rocket.Body = Body (rocket);
		Play.Type ("wait 0.5");
		Assert.Equal (98, Play.Get<HealthManager> ().health);
		Assert.False (rocket.Body.activeSelf);
		Play.Type ("wait 1");
		Assert.True (rocket.Body.activeSelf);
		Assert.False (rocket.gameObject.activeSelf);
	}

	[Fact]
	public void BulletDamagesItsTargetAndIsGoneAfterASecond ()
	{
		Play.Start (9);
		var enemy = Place<Enemy> ("enemy", 5);
		// At speed 20 the bullet covers the 5 units in 0.25 s, and its 40 damage leaves 60; the
		// stray has no target and lasts past 0.5 s but not 1.1 s.
		var bullet = Place<Bullet> ("bullet", 0);
		bullet.BulletSpeed = 20;
		bullet.Damage = 40;
		bullet.target = enemy.gameObject;
		var stray = Place<Bullet> ("stray", 0);
		stray.BulletSpeed = 20;
		Engine.Run (0.5f);
		Assert.Equal (60, enemy.health);
		Assert.False (bullet.gameObject.activeSelf);
		Assert.True (stray.gameObject.activeSelf);
		Engine.Run (0.6f);
		Assert.False (stray.gameObject.activeSelf);
	}

	[Fact]
	public void GunManagerFiresEveryDelayUntilStoppedAndAPlayerGunOnTime ()
	{
		Play.Start (9);
		var shell = Place<Bullet> ("shell", 0);
		shell.gameObject.SetActive (false);
		var gun = Place<GunManager> ("gun", 0);
		gun.bulletObj = shell.gameObject;
		gun.fireDelay = 0.5f;
		gun.StartFiring ();
		Engine.Run (0.6f);
		gun.StartFiring ();
		Engine.Run (0.5f);
		gun.StopFiring ();
		Engine.Run (1f);
		// Copies keep the template's name, so the count of 4 includes the inactive shell itself.
		Assert.Equal (4, Engine.objects.Count (g => g.name == "shell"));
		var enemy = Place<Enemy> ("enemy", 10);
		// As a Player gun it waits for the enemy's clock of 0.5: no new shell by 0.3 s, and one by
		// 0.8 s.
		enemy.timeLeft = 0.5f;
		gun.player = GunManager.playerType.Player;
		Engine.Run (0.3f);
		Assert.Equal (4, Engine.objects.Count (g => g.name == "shell"));
		Engine.Run (0.5f);
		Assert.Equal (5, Engine.objects.Count (g => g.name == "shell"));
		enemy.timeLeft = 100;
		gun.StartFiring ();
		Input.Release (KeyCode.F);
		Engine.Step (0.1f);
		Assert.False (gun.isShooting);
	}

	[Fact]
	public void TankShowsItsMissileInTarget1AndStopsInTarget2 ()
	{
		Play.Start (9);
		var tank = Place<TankController> ("tank", 0, 1);
		tank.gameObject.AddComponent<SplineController> ();
		tank.gameObject.AddComponent<SplineInterpolator> ();
		tank.TankMisile1 = new GameObject ("TankMisile1");
		// Both zones are triggers: zone 1 shows the tank's missile, and zone 2 stops both spline
		// components and is destroyed.
		Place<Transform> ("zone1", 10, 2, "Target1").GetComponent<Collider> ().isTrigger = true;
		var zone2 = Place<Transform> ("zone2", 20, 2, "Target2");
		zone2.GetComponent<Collider> ().isTrigger = true;
		Engine.Step (0.1f);
		Assert.False (tank.TankMisile1.activeSelf);
		tank.transform.position = new Vector3 (0, 0, 10);
		Engine.Step (0.1f);
		Assert.True (tank.TankMisile1.activeSelf);
		tank.transform.position = new Vector3 (0, 0, 20);
		Engine.Step (0.1f);
		Assert.False (tank.GetComponent<SplineController> ().enabled || tank.GetComponent<SplineInterpolator> ().enabled);
		Assert.DoesNotContain (zone2.gameObject, Engine.objects);
	}

	[Fact]
	public void EnemyWalkingIntoTheTurnZoneStops ()
	{
		Play.Start (9);
		Place<turnEnemy> ("zone", 5, 1).GetComponent<Collider> ().isTrigger = true;
		var walker = Place<EnemyWalking> ("walker", 0, 0.5f);
		Engine.Run (2f);
		Assert.False (walker.enabled);
		float stopped = walker.transform.position.z;
		Engine.Run (1f);
		Assert.Equal (stopped, walker.transform.position.z);
	}

	[Fact]
	public void HealthStartsFromTheGarageTierAndZeroLosesTheMission ()
	{
		var game = Play.Mission (0, "PurchasedHealth", 2);
		var health = Play.Get<HealthManager> ();
		// Health tier 2 gives 200; losing all of it empties the indicator, fails the mission and
		// stops time.
		Assert.Equal (200, health.health);
		health.ReduceHealth (200);
		Assert.Equal (0, game.playerHealthIndicator.fillAmount);
		Assert.True (game.Failed.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}
}
