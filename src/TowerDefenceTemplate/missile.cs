/*
 * Homing missile shared by both sides: IsPlayerMissile makes it chase the EnemyPlane-tagged
 * object, otherwise the Player. It steers toward the target each frame, explodes within 2 units,
 * and hides Body for 20 s before deactivating. Direct collisions destroy it and either cost the
 * player 20 health or destroy an enemy plane.
 */
using UnityEngine;


namespace TowerDefenceTemplate
{
    public class missile : MonoBehaviour
    {
        // Target.
        public GameObject Target;
        // Bullet speed.
        public int RocketSpeed;
        [HideInInspector]
        public float Damage;
        private bool Exploded;
        public bool IsPlayerMissile;
        public GameObject Body;
        public Vector3 dist;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            if (IsPlayerMissile)
            {
                // Re-queried every frame, so the missile retargets when the previous object is
                // gone.
                Target = GameObject.FindGameObjectWithTag("EnemyPlane");
            }
            else
            {
                Target = GameObject.FindGameObjectWithTag("Player");
            }
            Fly();

            if (Target != null)
            {
                AimAtTarget();
            }

            // With no target this adds a second forward step, so the missile moves at twice
            // RocketSpeed.
            if (Target == null)
            {
                transform.position += transform.forward * Time.deltaTime * RocketSpeed;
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
            // Turn is capped at 1000 degrees per second, about 16.7 degrees per frame at 60 fps.
            var fixedRotation = Quaternion.RotateTowards(transform.rotation, rotation, 1 * Time.deltaTime * 1000f);
            transform.rotation = fixedRotation;
            if (Vector3.Distance(transform.position, Target.transform.position) < 2f && !Exploded)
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
            // A HealthManager must be in the scene. An enemy missile's proximity hit costs the
            // player 5 health.
            if (!IsPlayerMissile)
                FindObjectOfType<HealthManager>().ReduceHealth(5);
            Exploded = true;
            // Exploded stays true for these 20 s, so the proximity check cannot fire again until
            // GetParentingBack resets it.
            Invoke("GetParentingBack", 20f);
            Body.SetActive(false);
        }
        private void OnCollisionEnter(Collision col)
        {
            if(col.gameObject.tag=="Player")
            {
                // A direct hit costs 20 health and destroys the missile rather than waiting for
                // the timed reset.
                FindObjectOfType<HealthManager>().ReduceHealth(20);
                Destroy(gameObject);
            }
            if(col.gameObject.tag=="EnemyPlane")
            {
                Destroy(col.gameObject);
                Destroy(gameObject);
            }
        }
    }
}
