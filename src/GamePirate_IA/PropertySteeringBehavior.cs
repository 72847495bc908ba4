/*
 * Holds the tuning values for SteeringBehavior: per-behaviour weights that scale each force before
 * it is combined, wander and detection sizes, and the summing method. SteeringBehavior builds one
 * with the parameterless constructor and then overwrites a few weights. Of these fields it reads
 * the seek, flee, arrive, evade, wander, separation and steering weights, the wander radius and
 * distance, and the summing method.
 */
using UnityEngine;

namespace GamePirate_IA
{
    /// <summary>
    /// SteeringBehavior creates its instance with new, so the values set in code, not Inspector
    /// values, are the ones that instance uses.
    /// </summary>
    public class PropertySteeringBehavior : MonoBehaviour {

        public float m_dWaypointSeekDistSq;
        public float m_dWeightFollowPath;
        public float MaxObstacleRadius;
        public float MinDetectionBoxLength;
        public float m_dWanderRadius;
        public float m_dWanderDistance;
        public float m_dWanderJitter;
        public float m_dWeightSeek;
        public float m_dWeightFlee;
        public float m_dWeightArrive;
        public float m_dWeightPursuit;
        public float m_dWeightEvade;
        public float m_dWeightWander;
        public float m_dWeightSteering;
        public float m_dWeightObstacleAvoidance;
        public float m_dWeightObstacleAvoidanceAttack;
        public float m_dWeightWallAvoidance;
        public float m_dWeightSeparation;
        public float m_dWeightCohesion;
        public float m_dWeightAlignment;
        public float m_dWeightInterpose;
        public float m_dWallDetectionFeelerLength;
        public float m_dDBoxLength;
        /// <summary>
        /// Selects which of SteeringBehavior's three combining routines Calculate runs.
        /// </summary>
        public summing_method m_SummingMethod;

        /// <summary>
        /// Sets every field to zero and the summing method to weighted_average, so any weight left
        /// unset multiplies its behaviour's force to zero.
        /// </summary>
        public PropertySteeringBehavior()
        {
            m_dWaypointSeekDistSq = 0.0f;
            m_dWeightFollowPath = 0.0f;
            MaxObstacleRadius = 0.0f;
            m_dWanderRadius = 0.0f;
            m_dWanderDistance = 0.0f;
            m_dWanderJitter = 0.0f;
            m_dWeightSeek = 0.0f;
            m_dWeightFlee = 0.0f;
            m_dWeightArrive = 0.0f;
            m_dWeightPursuit = 0.0f;
            m_dWeightEvade = 0.0f;
            m_dWeightWander = 0.0f;
            m_dWeightSteering = 0.0f;
            m_dWeightObstacleAvoidance = 0.0f;
            m_dWeightObstacleAvoidanceAttack = 0.0f;
            m_dWeightWallAvoidance = 0.0f;
            m_dWeightSeparation = 0.0f;
            m_dWeightCohesion = 0.0f;
            m_dWeightAlignment = 0.0f;
            m_dWeightInterpose = 0.0f;
            m_dWallDetectionFeelerLength = 0.0f;
            m_dDBoxLength = 0.0f;
            MinDetectionBoxLength = 0.0f;
            m_SummingMethod = summing_method.weighted_average;

        }

        /// <summary>
        /// Copies all 24 fields from p; all are value types, so later changes to either object do
        /// not affect the other. A null p throws NullReferenceException on the first read.
        /// </summary>
        public PropertySteeringBehavior(PropertySteeringBehavior p)
        {
            m_dWaypointSeekDistSq = p.m_dWaypointSeekDistSq;
            m_dWeightFollowPath = p.m_dWeightFollowPath;
            MaxObstacleRadius = p.MaxObstacleRadius;
            MinDetectionBoxLength = p.MinDetectionBoxLength;
            m_dWanderRadius = p.m_dWanderRadius;
            m_dWanderDistance = p.m_dWanderDistance;
            m_dWanderJitter = p.m_dWanderJitter;
            m_dWeightSeek = p.m_dWeightSeek;
            m_dWeightFlee = p.m_dWeightFlee;
            m_dWeightArrive = p.m_dWeightArrive;
            m_dWeightPursuit = p.m_dWeightPursuit;
            m_dWeightEvade = p.m_dWeightEvade;
            m_dWeightWander = p.m_dWeightWander;
            m_dWeightSteering = p.m_dWeightSteering;
            m_dWeightObstacleAvoidance = p.m_dWeightObstacleAvoidance;
            m_dWeightObstacleAvoidanceAttack = p.m_dWeightObstacleAvoidanceAttack;
            m_dWeightWallAvoidance = p.m_dWeightWallAvoidance;
            m_dWeightSeparation = p.m_dWeightSeparation;
            m_dWeightCohesion = p.m_dWeightCohesion;
            m_dWeightAlignment = p.m_dWeightAlignment;
            m_dWeightInterpose = p.m_dWeightInterpose;
            m_dWallDetectionFeelerLength = p.m_dWallDetectionFeelerLength;
            m_dDBoxLength = p.m_dDBoxLength;
            m_SummingMethod = p.m_SummingMethod;
        }
    }
}
