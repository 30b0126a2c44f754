/*
 * Holds only the static count, which the host resets per screen.
 */
using UnityEngine;

[System.Serializable]
public class ZombieSpwaner : MonoBehaviour
{
	public static int count;
}
