using UnityEngine;
using System.Text; //for StringBuilder

namespace GamePirate_IA {
/// <summary>
/// Enumeration containing all of the behaviors in the example
/// </summary>
public enum behavior_type
{
	/// <summary>
	/// Explicit values keep the int casts fixed if members are reordered. none = 0 is the value of
	/// an unset field.
	/// </summary>
	none					= 0,
	seek					= 1,
	flee					= 2,
	arrive					= 3,
	wander					= 4,
	cohesion				= 5,
	separation				= 6,
	allignment				= 7,
	obstacle_avoidance		= 8,
	wall_avoidance			= 9,
	follow_path				= 10,
	pursuit					= 11,
	evade					= 12,
	interpose				= 13,
	hide					= 14,
	attack					= 15,
	offset_pursuit			= 16
}
/// <summary>
/// Enumeration of the various ways a steering agent can sum the influence of
/// several behaviors
/// </summary>
public enum summing_method
{
	/// <summary>
	/// Unnumbered, so these values follow declaration order.
	/// </summary>
	weighted_average,
	prioritized,
	dithered
};
}
