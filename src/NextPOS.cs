/*
 * Holds only a static counter that every user of NextPOS shares.
 */
using UnityEngine;

[System.Serializable]
public class NextPOS : MonoBehaviour
{
	public static int Count;
}
