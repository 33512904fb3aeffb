using UnityEngine;

/// <summary>
/// Walks its object forward while enabled.
/// </summary>
public class EnemyWalking : MonoBehaviour
{
	public float speed = 2f;

	void Update ()
	{
		transform.position += transform.forward * Time.deltaTime * speed;
	}
}
