/*
 * Places the camera on an orbit around the player every frame and aims it at a point PosYLook
 * above the player. Button handlers such as MoverDerecha only raise flags. UpdateCalcCam applies
 * those flags each frame by stepping the orbit angle or height, then eases the offset dir toward
 * the orbit point. When cameraIA is on and an enemy is set, the offset instead swings to the side
 * of the player away from that enemy. Update stops moving the camera once the player's health
 * reaches zero.
 */
using System;
using UnityEngine;

namespace GamePirate
{
    public class CameraControl: MonoBehaviour
    {
        //Mobile
        private bool ActiveAngleXZRight;
        private bool ActiveAngleXZLeft;
        private bool ActiveMoverUp;
        private bool ActiveMoverDown;
        private bool ActiveLook;

        public GameObject m_Character;
        private GameObject enemy;
        private bool cameraIA = false;
        /// <summary>
        /// Offset from the player to the camera: Update adds it to the player's position, and
        /// UpdateCalcCam eases it toward its target.
        /// </summary>
        private Vector3 dir = new Vector3(1, 1, 1);
        private Vector3 dirIA = Vector3.zero; //Mirar el enemigo
        public Vector3 posenemy = Vector3.zero;


        /// <summary>
        /// Orbit angle in degrees around the vertical axis.
        /// </summary>
        private float angleXZ = 90;
        public float PosY = 5f;
        public float PosYLook = 5f;

        public float distance = 15f;
        public float speed = 15f;

        public float distanceLook = 350f;

        public void Start()
        {
            if (!m_Character)
            {
                m_Character = GameObject.Find("Player");
            }
        }


        /// <summary>
        /// Calls CameraLookIAOn and schedules CameraLookIAOff after time seconds; CameraLookIAOn
        /// flips the flag, so if the mode is already on, this turns it off until the scheduled
        /// call.
        /// </summary>
        public void CameraLookIATemp(float time)
        {
            CameraLookIAOn();
            Invoke("CameraLookIAOff", time);
        }

        public void CameraLookIAOn()
        {
            cameraIA = !cameraIA;
        }

        public void CameraLookIAOff()
        {
            cameraIA = false;
        }

        public void SetObjectLookIA(GameObject mobject)
        {
            enemy = mobject;
        }

        public bool IsCameraLookIA()
        {
            return cameraIA;
        }

        //Funciones para mover de la cámara-------------------------
        public void Detener()
        {
            // Clears every movement flag, so movement from a held button stops until the next
            // Mover call.
            ActiveAngleXZRight = false;
            ActiveAngleXZLeft = false;
            ActiveMoverUp = false;
            ActiveMoverDown = false;
            ActiveLook = false;
        }
        public void MoverDerecha() //Girar para la derecha
        {
            ActiveAngleXZRight = true;
        }

        public void MoverIzqda() //Girar izqda
        {
            ActiveAngleXZLeft = true;
        }

        public void MoverUp() //Subir
        {
            ActiveMoverUp = true;
        }

        void Up()
        {
            // Adds 0.2 while the height is below 5, so it can end slightly above 5 (4.9 becomes
            // 5.1).
            if (PosY < 5)
            {
                PosY += .2f;
            }
        }

        public void MoverDown() //Bajar
        {
            ActiveMoverDown = true;
        }

        void Down()
        {
            // Subtracts 0.5 while the height is above 1.5; from 5 the steps go 4.5, 4.0 and on
            // down to 1.5, then stop.
            if (PosY > 1.5f)
            {
                PosY -= .5f;
            }
        }


        void CalculAngleXZRight()
        {
            // Turns 1.5 degrees per call; once the angle is at or below 0 it jumps to 360.
            if (angleXZ > 0)
            {
                angleXZ -= 1.5f;
            }
            else
            {
                angleXZ = 360f;
            }
        }

        void CalculAngleXZLeft()
        {
            // Steps up until it passes 360 (reaching 361.5), then the next call resets it to 0.
            if (angleXZ <= 360)
            {
                angleXZ += 1.5f;
            }
            else
            {
                angleXZ = 0;
            }

        }
        //---------------------------------------------------------



        void SelectTimeEnemy()
        {
            // Takes the enemy nearest to the player, as EnemyManager chooses it.
            enemy = EnemyManager.instance.Near_Enemy(m_Character.transform.position);

        }

        void UpdateCalcCam()
        {
            if (ActiveAngleXZRight)
            {
                CalculAngleXZRight();
            }

            if (ActiveAngleXZLeft)
            {
                CalculAngleXZLeft();
            }

            if (ActiveMoverUp)
            {
                Up();
            }

            if (ActiveMoverDown)
            {
                Down();
            }

            if (ActiveLook)
            {
                CameraLookIAOn();
            }
            // Orbit point in the XZ plane: at angleXZ 90 and distance 15 this gives x near 0 and z
            // = -15.
            float x = (float)Math.Cos(DEG2RAD(angleXZ)) * distance;
            float z = (float)-Math.Sin(DEG2RAD(angleXZ)) * distance;

            if (cameraIA == true)
            {
                // Schedules the nearest-enemy search two seconds ahead on every frame that the
                // mode is on.
                Invoke("SelectTimeEnemy", 2);
                if (enemy)
                {
                    // Smooths the tracked enemy position, so a change of target glides instead of
                    // snapping.
                    posenemy = Vector3.Lerp(posenemy, enemy.transform.position, Time.smoothDeltaTime * speed);

                    if (Vector3.Distance(m_Character.transform.position, posenemy) < distanceLook)
                    {
                        // Negating x and z puts the camera on the side of the player away from the
                        // enemy, with a fixed upward component of 0.5, so the view looks past the
                        // player toward the enemy. With no enemy set, dir stays unchanged this
                        // frame.
                        dirIA = (posenemy - m_Character.transform.position).normalized;
                        dirIA.x *= -1;
                        dirIA.z *= -1;                  
                        dirIA.y = .5f;
                        dir = Vector3.Lerp(dir, dirIA * distance, Time.smoothDeltaTime);
                    }
                    else
                    {
                        dir = Vector3.Lerp(dir, new Vector3(x, PosY, z), Time.smoothDeltaTime*speed);
                    }
                }
            }
            else
            {
                dir = Vector3.Lerp(dir, new Vector3(x, PosY, z), Time.smoothDeltaTime*speed);
            }
        }

        void Update()
        {
            // Needs a Health component on the character; once health reaches zero, the camera
            // stays where it last was.
            if (m_Character && m_Character.GetComponent<Health>().currentHealth > 0)
            {
                UpdateCalcCam();

                Vector3 pos = m_Character.transform.position + dir;
                transform.position = pos;

                transform.LookAt(m_Character.transform.position + new Vector3(0, PosYLook, 0));
            }
        }

        private float RAD2DEG(float ang)
        {
            return ang * 180 / (float)Math.PI;

        }

        private float DEG2RAD(float ang)
        {
            // Math.Cos and Math.Sin take radians, so the orbit angle is converted here.
            return ang * (float)Math.PI / 180;

        }
    }

}
