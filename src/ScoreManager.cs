/*
 * Holds the score and flashes the crosshair at r1 for 0.2 s per DrawCrosshair, scaled from a 1280
 * by 800 layout and hidden while paused.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScoreManager : MonoBehaviour
{
	public int score = 0;
	public Texture2D Crosshair;
	public Rect r1 = new Rect(0,0,0,0);
	public bool show = false;
	public float native_width = 1280;
	public float native_height = 800;

	public IEnumerator DrawCrosshair()
	{
		show = true;
		yield return new WaitForSeconds(0.2f);
		show = false;
	}

	public IEnumerator addScore(int points)
	{
		score += points;
		yield break;
	}

	void OnGUI()
	{
		// At 1920 by 1200 both scales are 1.5, so r1 624,384 32x32 draws at 936,576 48x48.
		float scale_x = Screen.width/native_width;
		float scale_y = Screen.height/native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scale_x, scale_y, 1));

		if (show && !PauseMenu.isPaused) GUI.DrawTexture(r1,Crosshair,ScaleMode.ScaleToFit,true,0);
	}
}
