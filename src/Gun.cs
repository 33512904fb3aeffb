using UnityEngine;

/// <summary>
/// A sniper gun: Shoot() counts the shot and casts a ray along the gun's facing. An enemy hit takes
/// the gun's damage; a hit on an enemy's head (a child collider tagged "Head") is also a headshot.
/// </summary>
public class Gun : MonoBehaviour
{
	public float damage = 100f;

	public void Shoot ()
	{
		GameplayManager.totalShots++;
		RaycastHit hit;
		if (!Physics.Raycast (transform.position, transform.forward, out hit))
			return;
		Transform target = hit.transform;
		if (target.tag == "Head") {
			GameplayManager.CurrentHeadshots++;
			FindObjectOfType<GameplayManager> ().HeadshotSound ();
			target = target.parent;
		}
		Enemy enemy = target.GetComponent<Enemy> ();
		if (enemy != null)
			enemy.GetDamage (damage);
	}
}
