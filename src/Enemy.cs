using UnityEngine;

/// <summary>
/// An enemy soldier (tagged "Finish"). timeLeft counts down on scaled time. GetDamage lowers its
/// health, and at 0 it is a kill: counted in GameplayManager.CurrentKills, and the enemy is gone.
/// </summary>
public class Enemy : MonoBehaviour
{
	public float health = 100f;
	public float timeLeft = 60f;

	void Update ()
	{
		timeLeft -= Time.deltaTime;
	}

	public void GetDamage (float damage)
	{
		if (health <= 0)
			return;
		health -= damage;
		if (health <= 0) {
			GameplayManager.CurrentKills++;
			gameObject.SetActive (false);
		}
	}
}
