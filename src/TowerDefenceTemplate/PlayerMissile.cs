/*
 * Homing missile that flies forward each frame and steers toward whatever object carries the
 * MissileTarget tag. Within 3 units it explodes once, costing the HealthManager 2 health and
 * hiding Body. 0.9 s later it restores Body, deactivates itself and clears the Exploded flag so it
 * can fire again.
 */
using UnityEngine;

namespace TowerDefenceTemplate
{
    public class PlayerMissile : MonoBehaviour
    {
        // Target.
        public GameObject Target;
        // Bullet speed.
        public int RocketSpeed;
        [HideInInspector]
        public float Damage;
        private bool Exploded;
        public GameObject Body;
        public Vector3 dist;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Looked up every frame, so the target is reacquired even after Explode clears it.
            Target = GameObject.FindGameObjectWithTag("MissileTarget");
               Fly();
            if (Target != null)
            {
                AimAtTarget();
            }


        }
        void Fly()
        {
            transform.position += transform.forward * Time.deltaTime * RocketSpeed;
        }
   

        void AimAtTarget()
        {
            var offset = Target.transform.position - transform.position;
            var rotation = Quaternion.LookRotation(offset);
            // Turns at most 1000 degrees per second, which at 60 fps is about 16.7 degrees per
            // frame.
            var fixedRotation = Quaternion.RotateTowards(transform.rotation, rotation, 1 * Time.deltaTime*1000f);
            transform.rotation = fixedRotation;
            // Exploded blocks repeat hits during the 0.9 s before the reset.
            if (Vector3.Distance(transform.position, Target.transform.position) < 3f && !Exploded)
            {
                Explode();
            }
        }

        void GetParentingBack()
        {
            Body.SetActive(true);
            gameObject.SetActive(false);
            Exploded = false;
        }

        void Explode()
        {
            FindObjectOfType<HealthManager>().ReduceHealth(2);
            print("hit");
            Exploded = true;
            Target = null;
            Invoke("GetParentingBack", 0.9f);
            Body.SetActive(false);
        }
        private void OnCollisionEnter(Collision col)
        {
            if (col.gameObject.tag == "Player")
            {
                print("Hit");
            }
        }
    }
}
