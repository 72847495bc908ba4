using UnityEngine;
using System.Text; //for StringBuilder

namespace GamePirate_IA {
/// <summary>
/// Enumeration containing all of the behaviors in the example
/// </summary>
public enum behavior_type
{
	/// <summary>
	/// One bit each, so that the ...On methods can OR several behaviours together. none = 0 is the
	/// value of an unset field.
	/// </summary>
	none					= 0x00000,
	seek					= 0x00001,
	flee					= 0x00002,
	arrive					= 0x00004,
	wander					= 0x00008,
	cohesion				= 0x00010,
	separation				= 0x00020,
	allignment				= 0x00040,
	obstacle_avoidance		= 0x00080,
	wall_avoidance			= 0x00100,
	follow_path				= 0x00200,
	pursuit					= 0x00400,
	evade					= 0x00800,
	interpose				= 0x01000,
	hide					= 0x02000,
	attack					= 0x04000,
	offset_pursuit			= 0x08000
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
