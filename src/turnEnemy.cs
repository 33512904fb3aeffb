using UnityEngine;


public class turnEnemy : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider collision)
    {
        // Every collider entering this trigger must have EnemyWalking, or GetComponent returns
        // null and this throws.
        collision.gameObject.GetComponent<EnemyWalking>().enabled = false;
    }
}
