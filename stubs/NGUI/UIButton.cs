// Stand-in for NGUI's UIButtonColor and UIButton: the state the scripts set, and OnClick, which runs
// the click handlers the host wires (as NGUI's onClick list does) only while the button is enabled.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled
	}

	public State state = State.Normal;

	public void SetState (State state, bool instant)
	{
		this.state = state;
	}
}

public class UIButton : UIButtonColor
{
	public bool isEnabled = true;
	public List<Action> onClick = new List<Action>();

	void OnClick ()
	{
		if (isEnabled)
			foreach (Action handler in onClick) handler();
	}
}
