/*
 * Computes a steering force for a Vehicle by combining seek, flee, arrive, evade, wander and a
 * raycast separation, each chosen by a bit flag. Callers switch behaviours on and off, set the
 * summing method, and then call Calculate. Calculate resets the shared total and runs one of three
 * combiners: weighted sums every active force and clamps the result; prioritized adds forces in a
 * fixed order until the MaxForce budget is spent; dithered returns the first active force that is
 * non-zero. Targets come from the Vehicle's TargetSeek and TargetFlee, and forces are measured
 * against its stored velocity and MaxSpeed.
 */
using UnityEngine;

using System.Linq;


namespace GamePirate_IA
{
    /// <summary>
    /// Not a component; each instance is bound to the one Vehicle passed to its constructor.
    /// </summary>
    public class SteeringBehavior               
    {
        /// <summary>
        /// Running total that the three combiners add into and Calculate returns; Calculate zeroes
        /// it first, because otherwise the previous frame's force would carry over.
        /// </summary>
        private Vector3 m_vSteeringForce;

        private Vector3 m_vTarget;

        /// <summary>
        /// Arrive multiplies each value by 0.03 to get a travel time, so slow (3) reaches the speed
        /// cap only at three times the distance that fast (1) needs.
        /// </summary>
        private enum Deceleration { slow = 3, normal = 2, fast = 1 } //son los metodos de desaceleracion

        //Este enum contiene los comportamiento para seguir o evadir el barco
        private behavior_type m_iFlags;

        private PropertySteeringBehavior mProStrBeh;

        private Vehicle m_pVehicle;

        /// <summary>
        /// Reused by Separation, which resets their origins and directions on every call.
        /// </summary>
        Ray shootrayRight;
        Ray shootrayCenter;
        Ray shootrayLeft;
        RaycastHit shootRaycastHitRight;
        RaycastHit shootRaycastHitCenter;
        RaycastHit shootRaycastHitLeft;

        /// <summary>
        /// Nothing in the class reassigns this field, so Arrive always runs with normal (travel
        /// time 0.06).
        /// </summary>
        Deceleration m_Deceleration = Deceleration.normal;

        /// <summary>
        /// Arrive, evade, flee, seek, wander and the overall steering weight become 1 and
        /// separation becomes 10. Everything else stays zero, including wander radius and distance,
        /// so Wander returns zero with these settings. v must be non-null because its transform is
        /// read here.
        /// </summary>
        public SteeringBehavior(Vehicle v)
        {
            

            //inicializando las variables del componente Steering Behavior
            this.m_pVehicle = v;
            mProStrBeh = new PropertySteeringBehavior();

            mProStrBeh.m_dWeightArrive = 1;
            mProStrBeh.m_dWeightEvade = 1;
            mProStrBeh.m_dWeightFlee = 1;
            mProStrBeh.m_dWeightSeek = 1;
            mProStrBeh.m_dWeightWander = 1;
            mProStrBeh.m_dWeightSteering = 1;
            mProStrBeh.m_dWeightSeparation = 10;
            mProStrBeh.MaxObstacleRadius = 15;
            

            // These initial directions come from the vehicle's rotation at construction;
            // Separation re-aims them on each call.
            shootrayRight = new Ray(m_pVehicle.transform.position, m_pVehicle.transform.rotation * Vector3.right);
            shootrayCenter = new Ray(m_pVehicle.transform.position, m_pVehicle.transform.forward);
            shootrayLeft = new Ray(m_pVehicle.transform.position, m_pVehicle.transform.rotation * Vector3.left);

        }
        /// <summary>
        /// True when bt's bit is set, whichever other behaviours are active too.
        /// </summary>
        public bool On(behavior_type bt) // Comprueba si el behavior esta activo
        {
            return ((m_iFlags & bt) == bt);
        }

        public void SetTarget(Vector3 t)
        {
            this.m_vTarget = t;
        }

        public void SetSummingMethod(summing_method sm)
        {
            // Takes the enum directly, while Set_Summing_Method maps integers.
            mProStrBeh.m_SummingMethod = sm;
        }

        //NOS INDICA QUE UNA OPERACION A SIDO ACTIVADA
        public void FleeOn() { m_iFlags |= behavior_type.flee; }
        /// <summary>
        /// Each On method ORs its bit in, so calling it twice leaves the flags unchanged.
        /// </summary>
        public void SeekOn() { m_iFlags |= behavior_type.seek; }
        public void ArriveOn() { m_iFlags |= behavior_type.arrive; }
        public void PursuitOn() { m_iFlags |= behavior_type.pursuit; }
        public void EvadeOn() { m_iFlags |= behavior_type.evade; }
        public void WanderOn() { m_iFlags |= behavior_type.wander; }
        public void ObstacleOn() { m_iFlags |= behavior_type.obstacle_avoidance; }
        public void WallAvoidanceOn() { m_iFlags |= behavior_type.wall_avoidance; }
        public void FollowPathOn() { m_iFlags |= behavior_type.follow_path; }
        public void CohesionOn() { m_iFlags |= behavior_type.cohesion; }
        public void SeparationOn() { m_iFlags |= behavior_type.separation; }
        public void AlignmentOn() { m_iFlags |= behavior_type.allignment; }
        public void InterposeOn() { this.m_iFlags |= behavior_type.interpose; }
        public void AttackOn() { this.m_iFlags |= behavior_type.attack; }
        

        /// <summary>
        /// Off methods check the bit before the XOR, because XOR on a clear bit would set it;
        /// calling Off twice is therefore harmless.
        /// </summary>
        public void CohesionOff()
        {
            if (On(behavior_type.cohesion))
            {
                m_iFlags ^= behavior_type.cohesion;
            }
        }

        public void SeparationOff()
        {
            if (On(behavior_type.separation))
            {
                m_iFlags ^= behavior_type.separation;
            }
        }

        public void AlignmentOff()
        {
            if (On(behavior_type.allignment))
            {
                m_iFlags ^= behavior_type.allignment;
            }
        }

        //NOS INDICA QUE UNA OPERACION A SIDO INACTIVADA
        public void FleeOff() { if (On(behavior_type.flee)) m_iFlags ^= behavior_type.flee; }
        public void SeekOff() { if (On(behavior_type.seek)) m_iFlags ^= behavior_type.seek; }
        public void ArriveOff() { if (On(behavior_type.arrive)) m_iFlags ^= behavior_type.arrive; }
        public void PursuitOff() { if (On(behavior_type.pursuit)) m_iFlags ^= behavior_type.pursuit; }
        public void EvadeOff() { if (On(behavior_type.evade)) m_iFlags ^= behavior_type.evade; }
        public void WanderOff() { if (On(behavior_type.wander)) m_iFlags ^= behavior_type.wander; }
        public void ObstacleOff() { if (On(behavior_type.obstacle_avoidance)) m_iFlags ^= behavior_type.obstacle_avoidance; }
        public void WallAvoidanceOff() { if (On(behavior_type.wall_avoidance)) m_iFlags ^= behavior_type.wall_avoidance; }
        public void FollowPathOff() { if (On(behavior_type.follow_path)) m_iFlags ^= behavior_type.follow_path; }
        public void InterposeOff() { if (this.On(behavior_type.interpose)) m_iFlags ^= behavior_type.interpose; }
        public void AttackOff() { if (this.On(behavior_type.attack)) m_iFlags ^= behavior_type.attack; }

        //COMPRUEBA QUE UNA OPERACION SEA ACTIVADA
        public bool isFleeOn() { return this.On(behavior_type.flee); }
        public bool isSeekOn() { return this.On(behavior_type.seek); }
        public bool isArriveOn() { return this.On(behavior_type.arrive); }
        public bool isPursuitOn() { return this.On(behavior_type.pursuit); }
        public bool isEvadeOn() { return this.On(behavior_type.evade); }
        public bool isWanderOn() { return this.On(behavior_type.wander); }
        public bool isAttackOn() { return this.On(behavior_type.attack); }
        public bool isObstacleOn() { return this.On(behavior_type.obstacle_avoidance); }
        public bool isWallAvoidanceOn() { return this.On(behavior_type.wall_avoidance); }
        public bool isFollowPathOn() { return this.On(behavior_type.follow_path); }

        /// <summary>
        /// 0, 1 and 2 map to weighted_average, prioritized and dithered; any other value leaves the
        /// current method unchanged.
        /// </summary>
        public void Set_Summing_Method(int method)
        {
            switch (method)
            {
                case 0:
                    mProStrBeh.m_SummingMethod = summing_method.weighted_average;
                    break;
                case 1:
                    mProStrBeh.m_SummingMethod = summing_method.prioritized;
                    break;
                case 2:
                    mProStrBeh.m_SummingMethod = summing_method.dithered;
                    break;
            }
        }

        /// <summary>
        /// A summing value outside the three handled gives zero. The combiner's result is
        /// multiplied by m_dWeightSteering after any clamp, so a weight above 1 can take the result
        /// past MaxForce.
        /// </summary>
        public Vector3 Calculate()
        {
            m_vSteeringForce = Vector3.zero;
            switch (mProStrBeh.m_SummingMethod)
            {
                case summing_method.weighted_average:
                    m_vSteeringForce = CalculateWeighted() * mProStrBeh.m_dWeightSteering;
                    break;
                case summing_method.prioritized:
                    m_vSteeringForce = CalculatePrioritized() * mProStrBeh.m_dWeightSteering;
                    break;
                case summing_method.dithered:
                    m_vSteeringForce = CalculateDithered() * mProStrBeh.m_dWeightSteering;
                    break;
                default:
                    m_vSteeringForce = Vector3.zero;
                    break;
            }
            return m_vSteeringForce;
        }
        //Este metodo suma las fuerzas por prioridad hasta agotar la fuerza maxima
        Vector3 CalculatePrioritized()
        {

            // Order sets priority: flee, seek, arrive, evade, wander, separation. Example with
            // MaxForce 10: flee adds 7; a seek of magnitude 5 in the same direction is cut to 3,
            // making 10; arrive then finds no budget and the method returns.
            Vector3 force;

            if (On(behavior_type.flee))
            {
                force = Flee(m_pVehicle.TargetFlee()) * mProStrBeh.m_dWeightFlee;

                if (!AccumulateForce(ref m_vSteeringForce, force)) return m_vSteeringForce;
            }

            if (On(behavior_type.seek))
            {
                force = Seek(m_pVehicle.TargetSeek()) * mProStrBeh.m_dWeightSeek;

                if (!AccumulateForce(ref m_vSteeringForce, force)) return m_vSteeringForce;
            }

            if (On(behavior_type.arrive))
            {
                force = Arrive(m_pVehicle.TargetSeek(), m_Deceleration) * mProStrBeh.m_dWeightArrive;

                if (!AccumulateForce(ref m_vSteeringForce, force)) return m_vSteeringForce;
            }

            if (On(behavior_type.evade))
            {
                force = Evade(m_pVehicle.TargetFlee()) * mProStrBeh.m_dWeightEvade;

                if (!AccumulateForce(ref m_vSteeringForce, force)) return m_vSteeringForce;
            }

            if (On(behavior_type.wander))
            {
                force = Wander() * mProStrBeh.m_dWeightWander;

                if (!AccumulateForce(ref m_vSteeringForce, force)) return m_vSteeringForce;
            }

            if (On(behavior_type.separation))
            {
                force = Separation(m_pVehicle.TargetFlee()) * mProStrBeh.m_dWeightSeparation;

                if (!AccumulateForce(ref m_vSteeringForce, force)) return m_vSteeringForce;
            }

            return m_vSteeringForce; //devuelve la fuerza que debe sumar o restar la fuerza
        }

        //Este metodo toma todas las fuerzas de los barco y las suma
        Vector3 CalculateWeighted()
        {
            // Adds every active weighted force with no budget and clamps only at the end, so
            // opposing forces can cancel before the clamp.
            if (On(behavior_type.seek))
            {
                m_vSteeringForce += Seek(m_pVehicle.TargetSeek()) * mProStrBeh.m_dWeightSeek;//se mueve en direccion al target se le pasa los target(puntos) que ha de seguir
            }

            if (On(behavior_type.flee))
            {
                m_vSteeringForce += Flee(m_pVehicle.TargetFlee()) * mProStrBeh.m_dWeightFlee;//suma las fuerzas si esta siendo perseguido
            }

            if(On(behavior_type.arrive))
            {
                // Arrive also adds separation, so a Vehicle with only arrive on, as Vehicle.Start
                // sets, still steers away from raycast hits; with separation also on, that term is
                // counted in both blocks.
                m_vSteeringForce += Arrive(m_pVehicle.TargetSeek(), m_Deceleration) * mProStrBeh.m_dWeightArrive;
                m_vSteeringForce += Separation(m_pVehicle.TargetFlee()) * mProStrBeh.m_dWeightSeparation;

            }    
            
            if (On(behavior_type.wander))
            {
                m_vSteeringForce += Wander() * mProStrBeh.m_dWeightWander;
            }
            
            if (On(behavior_type.evade))
            {
                m_vSteeringForce += Evade(m_pVehicle.TargetFlee()) * mProStrBeh.m_dWeightEvade;//se mueve al lado contrario que lo que le pasan q deberia seguir/estrategico
            }

            if (On(behavior_type.separation))
            {
                m_vSteeringForce += Separation(m_pVehicle.TargetFlee()) * mProStrBeh.m_dWeightSeparation;//es el metodo de obstaculos q devuelve la fuerza normal de la colision es el que sirve como escudo
            }

            // ClampMagnitude shortens the sum only when it is longer than MaxForce and keeps its
            // direction; for example, (30,0,40) with MaxForce 10 becomes (6,0,8).
            return Vector3.ClampMagnitude(m_vSteeringForce, m_pVehicle.MaxForce()); // Se devuelve la fuerza limitada a la fuerza maxima
        }

        /// <summary>
        /// No randomness is involved. Active behaviours are tried in the order seek, flee, arrive,
        /// wander, evade, separation. The first one that leaves a non-zero total is clamped to
        /// MaxForce and returned alone, since every earlier add was zero.
        /// </summary>
        Vector3 CalculateDithered()
        {


            if (On(behavior_type.seek))
            {
                m_vSteeringForce += Seek(m_pVehicle.TargetSeek()) * mProStrBeh.m_dWeightSeek;

                if (m_vSteeringForce.magnitude != 0)
                {
                    m_vSteeringForce = Vector3.ClampMagnitude(m_vSteeringForce, m_pVehicle.MaxForce());

                    return m_vSteeringForce;
                }
            }

            if (On(behavior_type.flee))
            {
                m_vSteeringForce += Flee(m_pVehicle.TargetFlee()) * mProStrBeh.m_dWeightFlee;

                if (m_vSteeringForce.magnitude != 0)
                {
                    m_vSteeringForce = Vector3.ClampMagnitude(m_vSteeringForce, m_pVehicle.MaxForce());

                    return m_vSteeringForce;
                }
            }

            if (On(behavior_type.arrive))
            {
                m_vSteeringForce += Arrive(m_pVehicle.TargetSeek(), m_Deceleration) * mProStrBeh.m_dWeightArrive;

                if (m_vSteeringForce.magnitude != 0)
                {
                    m_vSteeringForce = Vector3.ClampMagnitude(m_vSteeringForce, m_pVehicle.MaxForce());

                    return m_vSteeringForce;
                }
            }

            if (On(behavior_type.wander))
            {
                m_vSteeringForce += Wander() * mProStrBeh.m_dWeightWander;

                if (m_vSteeringForce.magnitude != 0)
                {
                    m_vSteeringForce = Vector3.ClampMagnitude(m_vSteeringForce, m_pVehicle.MaxForce());

                    return m_vSteeringForce;
                }
            }

            if (On(behavior_type.evade))
            {
                m_vSteeringForce += Evade(m_pVehicle.TargetFlee()) * mProStrBeh.m_dWeightEvade;

                if (m_vSteeringForce.magnitude != 0)
                {
                    m_vSteeringForce = Vector3.ClampMagnitude(m_vSteeringForce, m_pVehicle.MaxForce());

                    return m_vSteeringForce;
                }
            }

            if (On(behavior_type.separation))
            {
                m_vSteeringForce += Separation(m_pVehicle.TargetFlee()) * mProStrBeh.m_dWeightSeparation;

                if (m_vSteeringForce.magnitude != 0)
                {
                    m_vSteeringForce = Vector3.ClampMagnitude(m_vSteeringForce, m_pVehicle.MaxForce());

                    return m_vSteeringForce;
                }
            }

            // Reached only when no behaviour is active or every active force was zero, so the
            // total here is zero, and perpendicular of zero also normalizes to zero.
            return perpendicular(m_vSteeringForce);
        }

        /// <summary>
        /// Crosses v with the x axis, falls back to the y axis when v is almost parallel to x, and
        /// returns the unit result. Example: (1,0,0) × right is zero, so the result is (1,0,0) × up
        /// = (0,0,1).
        /// </summary>
        Vector3 perpendicular(Vector3 v)
        {
            float scalarMinPP = 0.000000000001f;
            Vector3 perp = Vector3.Cross(v, Vector3.right);
            if (perp.sqrMagnitude < scalarMinPP)
            {
                perp = Vector3.Cross(v, Vector3.up);
            }
            perp.Normalize();
            return perp;
        }

        /// <summary>
        /// Treats MaxForce as a magnitude budget: remaining = MaxForce − |total|. With no budget it
        /// adds nothing and returns false. Otherwise it adds the whole force if it fits, or the
        /// force's direction scaled to the remainder, and returns true. By the triangle inequality
        /// the total never exceeds MaxForce, and a MaxForce of zero or less blocks every force.
        /// </summary>
        bool AccumulateForce(ref Vector3 RunningTot, Vector3 ForceToAdd)//suma la fuerza sin exceder la fuerza maxima
        {
            float MagnitudeSoFar = Vector3.Magnitude(RunningTot);//retorna la norma (tamañano)

            float magnitudeRemaining = m_pVehicle.MaxForce() - MagnitudeSoFar;

            if (magnitudeRemaining <= 0.0) return false;

            float MagnitudeToAdd = Vector3.Magnitude(ForceToAdd);

            if (MagnitudeToAdd < magnitudeRemaining)
            {
                RunningTot += ForceToAdd;
            }
            else
            {
                RunningTot += ForceToAdd.normalized * magnitudeRemaining;
            }

            return true;
        }

        #region SteeringBehaviors Core
        /// <summary>
        /// Desired velocity is full MaxSpeed toward the target, minus the Vehicle's stored
        /// velocity. Example: a target on +x, MaxSpeed 5 and velocity (1,0,1) give (4,0,−1). A
        /// target at the vehicle's own position gives −velocity.
        /// </summary>
        Vector3 Seek(Vector3 TargetPos)
        {
            Vector3 DesiredVelocity = (TargetPos - m_pVehicle.transform.position).normalized * m_pVehicle.MaxSpeed();
            return (DesiredVelocity - m_pVehicle.Velocity());
        

        }

        /// <summary>
        /// Only reacts within 15 units; farther targets give zero. Inside that range, desired
        /// velocity is MaxSpeed directly away from the target, minus the stored velocity. A target
        /// exactly on the vehicle normalizes to zero, giving −velocity.
        /// </summary>
        Vector3 Flee(Vector3 TargetPos)
        {
            float maxDistance = 15;

            if (Vector3.Distance(TargetPos, m_pVehicle.transform.position) > maxDistance)
                return Vector3.zero;

            Vector3 DesiredVelocity = (m_pVehicle.transform.position - TargetPos).normalized * m_pVehicle.MaxSpeed();

            return (DesiredVelocity - m_pVehicle.Velocity());    
        }

        /// <summary>
        /// The desired speed is distance divided by (deceleration × 0.03), capped at MaxSpeed.
        /// Example: distance 6 at normal gives 6/0.06 = 100, then the cap applies.
        /// </summary>
        Vector3 Arrive(Vector3 TargetPos, Deceleration deceleration)
        {
           

            Vector3 toTarget = TargetPos - m_pVehicle.transform.position;

             float distance = Vector3.Magnitude(toTarget);
            float speed = 0;
             // Zero distance returns zero before the division by distance further down.
             if (distance > 0)
            {
                speed = .03f;

                float travelTime = (int)deceleration * speed;
                // Guards against a zero travel time; every defined Deceleration value is non-zero,
                // so it only matters for a cast value of 0.
                travelTime = (travelTime != 0) ? travelTime : 1;

                float clampedSpeed = distance / travelTime;

                clampedSpeed = Mathf.Min(clampedSpeed, m_pVehicle.MaxSpeed()); // se asegura que no exceda la velocidad maxima

                // toTarget / distance is the unit direction, which is then scaled to the capped
                // speed.
                Vector3 desiredVelocity = toTarget * clampedSpeed / distance;

                return desiredVelocity - m_pVehicle.Velocity();
            }

            return Vector3.zero;
        }

        /// <summary>
        /// Look-ahead is the distance to the pursuer divided by MaxSpeed + 22, with MaxSpeed 0
        /// counted as 1. The point fled from is the pursuer shifted by a fixed world (10,0,10)
        /// times that time. Example: a pursuer 30 away with MaxSpeed 8 gives 30/30 = 1, so the
        /// vehicle flees from pursuer + (10,0,10), subject to Flee's 15-unit limit.
        /// </summary>
        Vector3 Evade(Vector3 pursuer)
        {
            Vector3  ToPursuer = pursuer - m_pVehicle.transform.position;

            float speed = (m_pVehicle.MaxSpeed() != 0)?m_pVehicle.MaxSpeed():1;
            float LookAheadTime = Vector3.Magnitude(ToPursuer) / (speed + 22);

            return Flee(pursuer + new Vector3(10,0,10) * LookAheadTime);
        }

        /// <summary>
        /// Ignores the jitter value. The target is the point radius × flat unit position +
        /// (distance,0,distance) in the vehicle's own space; the result points from the vehicle to
        /// it. With both values left at 0 this is zero.
        /// </summary>
        Vector3 Wander() //calcula un punto para que el barco siga navegando
        {
            Vector3 targetLocal = m_pVehicle.transform.position;
            targetLocal.y = 0;
            // At the world origin the flattened position is zero and stays zero, leaving only the
            // distance offset.
            targetLocal.Normalize();

            targetLocal *= mProStrBeh.m_dWanderRadius;
          
            Vector3 targetLocal2 = targetLocal + new Vector3(mProStrBeh.m_dWanderDistance, 0, mProStrBeh.m_dWanderDistance);
            
            return m_pVehicle.transform.rotation * targetLocal2;
        }

        /// <summary>
        /// Three rays of length 20 go right, forward and left from the vehicle's centre. Each hit
        /// adds its surface normal × 500 × Time.deltaTime, so the push scales with frame time.
        /// Example: at deltaTime 0.02 one hit adds 10 along the normal, which the separation weight
        /// of 10 turns into 100.
        /// </summary>
        Vector3 Separation(Vector3 pos)
        {
            Vector3 forceSeparate = Vector3.zero;

            shootrayRight.origin = m_pVehicle.transform.position;
            shootrayCenter.origin = m_pVehicle.transform.position;
            shootrayLeft.origin = m_pVehicle.transform.position;

            shootrayRight.direction = m_pVehicle.transform.rotation * Vector3.right;
            shootrayCenter.direction = m_pVehicle.transform.forward;
            shootrayLeft.direction = m_pVehicle.transform.rotation * Vector3.left;
            
            if (Physics.Raycast(shootrayRight, out shootRaycastHitRight, 20))
            {
                forceSeparate += (shootRaycastHitRight.normal * 500) * Time.deltaTime;

            }

            if (Physics.Raycast(shootrayCenter, out shootRaycastHitCenter, 20))
            {
                forceSeparate += (shootRaycastHitCenter.normal * 500) * Time.deltaTime;

            }

            if (Physics.Raycast(shootrayLeft, out shootRaycastHitLeft, 20))
            {
                forceSeparate += (shootRaycastHitLeft.normal * 500) * Time.deltaTime;

            }

            return forceSeparate;
            
        }
        #endregion

        
    }
}
