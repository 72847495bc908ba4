using UnityEngine;

namespace GamePirate_IA
{
    /// <summary>
    /// Holds the motion values read by SteeringBehavior and handles death: explosion, sinking,
    /// supply drop and self-destruction.
    /// </summary>
    public class Vehicle : MonoBehaviour
    {
        public GamePirate.ForceShip mForceShip;
        private Vector3 SteeringForce;
        private Vector3 acceleration;

        private GamePirate.Health ThisHealth;

        public Vector3 m_vVelocity;
        private Vector3 m_vHeading;
        private Vector3 m_vSide;

        public float m_dMass;
        public float m_dMaxSpeed;
        public float m_dMaxForce;
        public float m_dMaxTurnRate;

        public SteeringBehavior m_pSteering;
        public GameObject player;
        public GameObject Supply;

        Vector3 m_vTargetFlee;
        Vector3 m_vTargetSeek;

        private Rigidbody ThisRigidbody;
        public GameObject ExplosionDead;

        // Use this for initialization
        private void Start()
        {
            ThisRigidbody = GetComponent<Rigidbody>();

            ThisHealth = GetComponent<GamePirate.Health>();
            
                // Only arrive is switched on, with weighted summing (method 0).
                m_pSteering = new SteeringBehavior(this);//Please remember que la referencia this es el componente Vehicle
            m_pSteering.ArriveOn();
            m_pSteering.Set_Summing_Method(0);
           
                // Starts with a non-zero velocity. SetVelocity ignores zero vectors, so velocity
                // never returns to zero through it.
                m_vVelocity = new Vector3(1, 0, 1);

        }

        #region Metodos del Get and Set
        public Vector3 Velocity()//retorno de velocidades
        {
            return m_vVelocity;

        }
        /// <summary>
        /// A zero vector is ignored, keeping the previous velocity.
        /// </summary>
        public void SetVelocity(Vector3 NewVel)//estableciendo las velocidades
        {
            if(NewVel != Vector3.zero)
                m_vVelocity = NewVel;
        }

        public Vector3 Side() // Retorna el lado
        {
            return m_vSide;
        }
        public void Set_Side(Vector3 s)//estableciendo el lado
        {
            m_vSide = s;
        }

        public Vector3 Heading() // retorna la direccion
        {
            return m_vHeading;
        }
        public void SetHeading(Vector3 new_heading)//establece direccion
        {
            this.m_vHeading = new_heading;
        }

        public float Mass()//retorna la masa
        {
            return m_dMass;
        }
        public void SetMass(float m)//establece la masa
        {
            this.m_dMass = m;
        }

        public float MaxSpeed()//retorno de velocidad maxima
        {
            return this.m_dMaxSpeed;
        }
        /// <summary>
        /// Zero and negative values are ignored.
        /// </summary>
        public void SetMaxSpeed(float new_speed)//establece la velocidad maxima
        {
            if (new_speed > 0)
            {
                m_dMaxSpeed = new_speed;
            }
        }

        public float MaxForce()//retorna fuerza maxima
        {
            return m_dMaxForce;
        }
        public void SetMaxForce(float mf)//establece fuerza maxima
        {
            if (mf > 0)
            {
                m_dMaxForce = mf;
            }
        }
        //Calcula la velocidad a la que se desplaza el vehiculo
        public float Speed()
        {
            return Vector3.Magnitude(m_vVelocity);
        }

        public float MaxTurnRate()//velocidad maxima de giro
        {
            return m_dMaxTurnRate;
        }

        public void SetMaxTurnRate(float val)//estableciendo velocidad max de giro
        {
            m_dMaxTurnRate = val;
        }

        //Devuelve la aceleracion
        public Vector3 Acceleration()
        {
            return acceleration;
        }

        //Establece la aceleracion
        public void Set_Acceleration(Vector3 a)
        {
            acceleration = a;
        }

        public Vector3 TargetSeek()
        {
            return m_vTargetSeek;
        }

        public void SetTargetSeek(Vector3 target)
        {
            m_vTargetSeek = target;
        }

        public Vector3 TargetFlee()
        {
            return this.m_vTargetFlee;
        }
        public void SetTargetFlee(Vector3 target)
        {
            m_vTargetFlee = target;
        }

        #endregion

        //Update is called once per frame
        private void Update()
        {
            if (m_pSteering != null)
            {
                Vector3 pos = ThisRigidbody.transform.position;

                // Runs every frame while dead. detectCollisions doubles as a one-shot flag, so the
                // explosion spawns only once, on the first dead frame.
                if (ThisHealth.currentHealth <= 0)
                {
                    if (ThisRigidbody.detectCollisions)
                    {
                        ThisRigidbody.detectCollisions = false;

                        Instantiate(ExplosionDead,ThisRigidbody.transform.position,Quaternion.identity);
                    }

                    // The ship is removed only after it sinks below y = -5. The supply is placed
                    // at the same x/z on y = 0.
                    if (ThisRigidbody.transform.position.y<-5 )
                    {
                        if (Supply)
                        {
                            Vector3 posi = new Vector3(ThisRigidbody.transform.position.x, 0, ThisRigidbody.transform.position.z);
                            Instantiate(Supply, posi, Supply.transform.rotation);
                        }
                        Destroy(gameObject);
                    }
                }
            }
        }
    }
}
