/*
 * Holds only the static isPaused flag, which ScoreManager's OnGUI reads.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour
{
	public static bool isPaused;
}
