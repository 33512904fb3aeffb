/*
 * Spawns copies of bulletObj at this object's position and rotation on a fixed interval through a
 * coroutine. The Player variant starts firing once the first Enemy found reaches zero timeLeft and
 * stops when F is released. isShooting keeps a second loop from starting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunManager : MonoBehaviour
{
    public enum playerType
    {
        Player, enemy
    };
    public playerType player = playerType.enemy;   
    public GameObject bulletObj;
    public bool isShooting;
    public float fireDelay;
    void Start()
    {

    }

    void Update()
    {
        if(player == playerType.Player)
        {
            // This runs every frame, but StartFiring's isShooting check keeps only one loop
            // running.
            if(FindObjectOfType<Enemy>().timeLeft <= 0)
            {
                StartFiring();
            }

            if(Input.GetKeyUp(KeyCode.F))
            {
                StopFiring();
            }
        }


    }

    IEnumerator FireBullet()
    {
        Debug.Log("Shooting Started");
        while (true)
        {
            Debug.Log("Shooting");

             Instantiate(bulletObj, transform.position, transform.rotation);

            // With a fireDelay of 0.5, two bullets spawn per second.
            yield return new WaitForSeconds(fireDelay);

            
        }
    
    }

     public void StartFiring()
        {
            if (!isShooting)
            {
                StartCoroutine("FireBullet");
                Debug.Log("Shoot Pressed");
                isShooting = true;
            }
        } 

        public void StopFiring()
        {
            // This halts every coroutine on this component, not only FireBullet.
            StopAllCoroutines();
            isShooting = false;
        }

}
