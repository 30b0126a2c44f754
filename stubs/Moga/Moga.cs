// Stand-in for the MOGA controller plugin: the manager's player-one key codes, each a distinct key,
// and whether the host attached a pad; Moga_Input reads the stand-in Input.
using UnityEngine;

public class Moga_ControllerManager : MonoBehaviour
{
	public bool padAttached;
	public KeyCode p1ButtonDPadUp = KeyCode.UpArrow;
	public KeyCode p1ButtonDPadDown = KeyCode.DownArrow;
	public KeyCode p1ButtonDPadLeft = KeyCode.LeftArrow;
	public KeyCode p1ButtonDPadRight = KeyCode.RightArrow;
	public KeyCode p1ButtonA = KeyCode.Joystick1Button0;
	public KeyCode p1ButtonB = KeyCode.Joystick1Button1;
	public KeyCode p1ButtonX = KeyCode.Joystick1Button2;
	public KeyCode p1ButtonY = KeyCode.Joystick1Button3;
	public KeyCode p1ButtonL1 = KeyCode.Joystick1Button4;
	public KeyCode p1ButtonR1 = KeyCode.Joystick1Button5;
	public KeyCode p1ButtonL2 = KeyCode.Joystick1Button6;
	public KeyCode p1ButtonR2 = KeyCode.Joystick1Button7;
	public KeyCode p1ButtonSelect = KeyCode.Joystick1Button8;
	public KeyCode p1ButtonStart = KeyCode.Joystick1Button9;

	public bool isControllerConnected ()
	{
		return padAttached;
	}
}

public class Moga_Input : MonoBehaviour
{
	// Stand-in only: whether RegisterMogaController was called.
	public static bool registered;

	public static bool GetKeyDown (KeyCode key)
	{
		return Input.GetKeyDown(key);
	}

	public static void RegisterMogaController ()
	{
		registered = true;
	}
}
