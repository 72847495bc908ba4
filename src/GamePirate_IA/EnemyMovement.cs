/*
 * Steers an enemy ship each frame by casting three short flat rays (forward, left, right) to
 * choose a helm direction. When nothing is hit, it turns one way until the bow roughly faces an
 * attack point. Update measures the angle to that point, asks Collision which ray hit, and stores
 * a turn code in izq_der. RotarTimon turns that code into ForceShip.steering, and Update passes
 * that steering with ForceShip.accel to CarController.Move.
 */
using UnityEngine;

namespace GamePirate_IA
{
    public class EnemyMovement : MonoBehaviour {

        /// <summary>
        /// Holds the steering that RotarTimon writes and the accel that Update passes to Move; when
        /// unset, RotarTimon returns early and the Move call is skipped.
        /// </summary>
        public GamePirate.ForceShip mForceShip;
        public GamePirate.CarController m_Car;
        public GameObject player;

        private Ray mray1;
        private Ray mray0;
        private Ray mray2;

        private RaycastHit mRaycast1;
        private RaycastHit mRaycast0; 
        private RaycastHit mRaycast2;

        /// <summary>
        /// Turn code shared by Update and RotarTimon: 0 gives steering -1, 1 gives steering 1, and
        /// any other value (2) gives 0.
        /// </summary>
        private int izq_der;

        /// <summary>
        /// Normal of the last ray hit with its y replaced by 0.5; only the forward-hit case in
        /// Update reads it.
        /// </summary>
        private Vector3 NormalCollision = Vector3.zero;
        private Vector3 HitCollision = Vector3.zero;

        private float angle;

        public float distance_collision = 15f;

        public GamePirate.Health ThisHealth;
        public GamePirate.PointAttackShip mPointAttackShip;
        void Start () {
            ThisHealth = GetComponent<GamePirate.Health>();
            player = GameObject.Find("PlayerShipMove");
            mPointAttackShip = GetComponent<GamePirate.PointAttackShip>();
            
        }

        /// <summary>
        /// Returns 0 or 1 from the sign of the y component of Cross(Heading, pos), and 2 when that
        /// component is exactly zero (parallel or zero vectors). Example: pos (0,0,1) and Heading
        /// (1,0,0) give y = 0·0 − 1·1 = −1, so 0, which RotarTimon turns into steering −1.
        /// </summary>
        int Dereche_Izquierda(Vector3 pos, Vector3 Heading) //izquierda=0  derecha=1
        {
            Vector3 dir1 = pos.normalized;
            Vector3 dir2 = Heading.normalized;
            Vector3 cross = Vector3.Cross(dir2,dir1);
            if (cross.y < 0) return 0;
            if (cross.y > 0) return 1;
                return 2;

        }

        /// <summary>
        /// Rays start half a unit above the ship and are flattened onto the XZ plane. Forward is
        /// tested first, then left (mray2, code 2), then right (mray1, code 1), so a forward hit
        /// hides any side hit.
        /// </summary>
        int Collision() //0==con el centro   1==con la derecha   2==con la izquierda   -1==sin colision
        {
                mray0.origin = transform.position + new Vector3(0, .5f, 0);
                mray0.direction = new Vector3(transform.forward.x, 0, transform.forward.z);

                mray1.origin = transform.position + new Vector3(0, .5f, 0);
                mray1.direction = new Vector3(transform.right.x, 0, transform.right.z);

                mray2.origin = transform.position + new Vector3(0, .5f, 0);
                mray2.direction = -mray1.direction;
                
                Debug.DrawRay(mray0.origin, mray0.direction * distance_collision);
                Debug.DrawRay(mray2.origin, mray2.direction * distance_collision);
                Debug.DrawRay(mray1.origin, mray1.direction * distance_collision);

            if (Physics.Raycast(mray0, out mRaycast0, distance_collision)) {

                    NormalCollision = mRaycast0.normal;
                    NormalCollision.y = .5f;

                    return 0;
            }

            if (Physics.Raycast(mray2, out mRaycast2, distance_collision))
            {
                
                NormalCollision = mRaycast2.normal;
                NormalCollision.y = .5f;

                return 2;
            }

            if (Physics.Raycast(mray1, out mRaycast1, distance_collision))
            {
                
                NormalCollision = mRaycast1.normal;
                NormalCollision.y = .5f;

                return 1;
            }
            

            return -1;
        }

        
        void RotarTimon()
        {
            if (!mForceShip)
            {
                return;
            }
            switch(izq_der)
            {
                case 0:
                    mForceShip.steering = -1;
                    break;
                case 1:
                    mForceShip.steering = 1;
                    break;
                default:
                    mForceShip.steering = 0;
                    break;
            }
        }

        // Update is called once per frame
        void Update()
        {
            // The test is strictly below zero, so health of exactly 0 does not call Dead; Dead is
            // called on each frame while health stays negative.
            if (ThisHealth && ThisHealth.currentHealth<0)
            {
                m_Car.Dead();
            }
            Vector3 posatact = Vector3.zero;
            if (mPointAttackShip)
            {
                posatact = mPointAttackShip.GetAttackPoint();
            }

            // Points from the attack point to the ship, using the world origin when there is no
            // PointAttackShip; an angle of 180 means the bow faces the attack point directly.
            Vector3 DireAt = transform.position - posatact;
            Debug.DrawLine(posatact, transform.position);
                DireAt.Normalize();
                angle = Vector3.Angle(transform.forward, DireAt);

            switch (Collision())
                {
                    case 0:
                        // Forward hit: the side is chosen from the hit point pushed 10 units out
                        // along the adjusted normal.
                        izq_der = Dereche_Izquierda(transform.forward, mRaycast0.point + NormalCollision * 10);
                        break;
                    // A hit on the right ray (1) gives code 0 and steering −1; a hit on the left
                    // ray (2) gives code 1 and steering 1.
                    case 1:
                        izq_der = 0;
                        break;
                    case 2:
                        izq_der = 1;
                        break;
                    case -1:
                        // No hit: keep steering 1 until the bow is within 20 degrees of the attack
                        // point (angle at least 160), then hold the helm straight.
                        if (angle < 160)
                        {
                            izq_der = 1;
                        }else
                        {
                            izq_der = 2;
                        }
                        break;
                }
            RotarTimon();

            if (m_Car && mForceShip)
            {
                m_Car.Move(mForceShip.steering, mForceShip.accel, mForceShip.accel, 0f);
            }
            
        }

        float RAD2DEG(float ang)
        {
            return ang * Mathf.Rad2Deg;
        }

        float DEG2RAD(float ang)
        {
            return ang * Mathf.Deg2Rad;
        }
    }
}
