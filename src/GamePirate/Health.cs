/*
 * A ship's hit points: one public integer that starts at 100.
 */
using UnityEngine;

namespace GamePirate {
public class Health : MonoBehaviour 
{
	public int currentHealth=100;
}
}
