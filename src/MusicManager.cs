/*
 * Mutes or unmutes the AudioSource that its audio property finds.
 */
using UnityEngine;

[System.Serializable]
public class MusicManager : MonoBehaviour
{
	public void MuteMe()
	{
		audio.mute = true;
	}

	public void UnMuteMe()
	{
		audio.mute = false;
	}
}
