using UnityEngine;

/// <summary>
/// The player's health. It starts from the tier bought in the garage ("PurchasedHealth"), is shown
/// on GameplayManager.playerHealthIndicator, and at 0 the mission is lost.
/// </summary>
public class HealthManager : MonoBehaviour
{
	public float[] healthForTier = { 100f, 150f, 200f, 250f };
	public float health;
	float maxHealth;

	void Start ()
	{
		maxHealth = healthForTier [PlayerPrefs.GetInt ("PurchasedHealth")];
		health = maxHealth;
		ShowHealth ();
	}

	public void ReduceHealth (float amount)
	{
		if (health <= 0)
			return;
		health = Mathf.Max (health - amount, 0);
		ShowHealth ();
		if (health == 0) {
			FindObjectOfType<GameplayManager> ().Failed.SetActive (true);
			GameplayManager.showZoomImage = false;
			Time.timeScale = 0;
		}
	}

	void ShowHealth ()
	{
		FindObjectOfType<GameplayManager> ().playerHealthIndicator.fillAmount = health / maxHealth;
	}
}
