/*
 * Moves a bullet straight ahead each frame. Once it is within 3 units of its assigned target, it
 * sends that target GetDamage with its damage and deactivates. It also deactivates one second
 * after Start.
 */
using UnityEngine;

namespace TowerDefenceTemplate
{
    public class Bullet : MonoBehaviour
    {
        // Bullet speed.
        public int BulletSpeed;
        [HideInInspector]
        public float Damage;


        [HideInInspector]
        public GameObject target;

        void Start()
        {
            Invoke("Deactivate", 1f);
        }

        void Update()
        {
            if (target != null && Vector3.Distance(transform.position, target.transform.position) < 3f)
            {
                MakeDamage();
            }

            Fly();
        }

       
        void Fly()
        {
            transform.position += transform.forward * Time.deltaTime * BulletSpeed;
        }
        void MakeDamage()
        {
            // SendMessage requires a GetDamage receiver on the target; otherwise Unity logs an
            // error.
            target.transform.SendMessage("GetDamage", Damage);
            Deactivate();
        }

        void Deactivate()
        {
            gameObject.SetActive(false);
        }
    }
}
