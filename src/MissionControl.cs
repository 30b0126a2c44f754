/*
 * Resets the shared static flags on Start and, unless the game is paused, draws the key texture
 * once KeyGot is set.
 */
using UnityEngine;

[System.Serializable]
public class MissionControl : MonoBehaviour 
{
	public static bool KeyGot;
	public static int Spray;
	public Texture2D key;
	public Rect r1 = new Rect(0,0,0,0);
 	
	public float native_width = 1280;
	public float native_height = 800;
	
	void Start()
	{
		KeyGot = false;
		Spray = 0;
	}
	
	void Update () 
	{
		
	}
	
	void OnGUI () 
	{
		// Screen size over native size, e.g. 1920/1280 = 1.5, so r1 is given in 1280x800 units.
		float rx = Screen.width / native_width;
   		float ry = Screen.height / native_height;
    	GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));
		
		if (KeyGot  &&  !(PauseMenu.isPaused))
			GUI.DrawTexture(r1, key, ScaleMode.ScaleToFit, true, 0);
	}
	
}
