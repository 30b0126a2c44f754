/*
 * If a saved "Gift" flag reads "Claimed", music is unmuted and the object removed; otherwise music
 * is muted, a message clip plays, and the claim button enables eight seconds before the clip ends.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class SantaGift : MonoBehaviour {
	public AudioClip MsgAudio;
	public UIButton ClaimButton;
	public MusicManager musicManager;
	
	public virtual void  Awake (){
		if(PlayerPrefs.GetString("Gift") == "Claimed")
		{
			musicManager.UnMuteMe();
			Object.Destroy(gameObject);
		}
		else
		{
			musicManager.MuteMe();
			audio.PlayOneShot(MsgAudio);
		}
	}
	
	public virtual void  Start (){
		ClaimButton.isEnabled = false;
		StartCoroutine(SayMsg());
	}
	
	public virtual IEnumerator  SayMsg (){
		// A 20-second clip, for example, enables the button after 12 seconds.
		yield return new WaitForSeconds(MsgAudio.length-8);
		ClaimButton.isEnabled = true;
	}
}
