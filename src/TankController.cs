/*
 * Drives tank reactions to trigger zones: a Target1 zone reveals the hidden missile, and a Target2
 * zone halts spline movement and destroys that zone object.
 */
using UnityEngine;

public class TankController : MonoBehaviour
{
    public GameObject TankMisile1;
    void Start ()
    {
        TankMisile1.SetActive(false);   
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Target1")
        {
            TankMisile1.SetActive(true);
        }
        if (col.tag == "Target2")
        {
            GetComponent<SplineController>().enabled = false;
            GetComponent<SplineInterpolator>().enabled = false;
            Destroy(col.gameObject);

        }
    }
    void Update()
    {
		
	}
}
