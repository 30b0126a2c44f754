/*
 * Lets a gamepad read through Moga_Input drive the four options buttons. Start finds the
 * MogaControllerManager object, records whether a controller is connected and copies the
 * player-one D-pad Up, D-pad Down, A and B key codes. With a controller connected, Update moves a
 * Hover highlight around Controls, DisplayButton, AudioButton and Back. It sends OnClick to the
 * highlighted button on A and to Back on B. The highlighted button and its neighbours live in
 * fields that Update refreshes after each frame's moves.
 */
using System;
using UnityEngine;

[Serializable]
public class MogaOptions : MonoBehaviour
{
    private Moga_Input Input;
    private GameObject mogaManagerObject;
    private Moga_ControllerManager mogaManagerScript;
    /// <summary>
    /// Set only in Start. While it is false, Update skips all input and highlighting.
    /// </summary>
    public bool mogaFound = false;
    private KeyCode Up, Down, Left, Right;
    private KeyCode ButtonA, ButtonB;
    /// <summary>
    /// Stays null unless Start finds a controller, and A is ignored while it is null.
    /// </summary>
    private GameObject SelectedButton;

    public GameObject Controls;
    public GameObject DisplayButton;
    public GameObject AudioButton;
    public GameObject Back;
    /// <summary>
    /// These are the targets for Up and Down. Start and Update rewrite them whenever mogaFound is
    /// true, so values set in the Inspector don't survive.
    /// </summary>
    public GameObject itsUp;
    public GameObject itsDown;

    public virtual void Start()
    {
        mogaManagerObject = GameObject.Find("MogaControllerManager");
        Input = this.gameObject.GetComponent<Moga_Input>();

        if (mogaManagerObject != null)
        {
            mogaManagerScript = mogaManagerObject.GetComponent<Moga_ControllerManager>();
            mogaFound = mogaManagerScript.isControllerConnected();

            if (mogaManagerScript != null)
            {
                Up = mogaManagerScript.p1ButtonDPadUp;
                Down = mogaManagerScript.p1ButtonDPadDown;
                ButtonA = mogaManagerScript.p1ButtonA;
                ButtonB = mogaManagerScript.p1ButtonB;
            }
        }

        // The screen opens on Controls with Back above and DisplayButton below, the same links the
        // Controls case in Update sets.
        if (mogaFound)
        {
            SelectedButton = Controls;
            SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
            itsUp = Back;
            itsDown = DisplayButton;
        }
    }

    public virtual void Update()
    {

        if (mogaFound)
        {
            // B sends OnClick to Back regardless of which button is highlighted.
            if (Moga_Input.GetKeyDown(ButtonB))
                Back.gameObject.SendMessage("OnClick");

            if (SelectedButton != null)
            {
                // A is checked before the D-pad. In a frame with A and a direction pressed, the
                // click goes to the button highlighted when the frame began.
                if (Moga_Input.GetKeyDown(ButtonA))
                    SelectedButton.gameObject.SendMessage("OnClick");
            }

            // This uses neighbours set last frame. If Up and Down are pressed together on
            // Controls, Up goes to Back, then Down goes to DisplayButton, the old itsDown.
            if (Moga_Input.GetKeyDown(Up))
            {
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                SelectedButton = itsUp;
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
            }

            if (Moga_Input.GetKeyDown(Down))
            {
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                SelectedButton = itsDown;
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
            }

            // Each frame, these blocks set Hover on the selection and Normal on the other three.
            // This undoes any highlight change made elsewhere. They also set the neighbours for
            // the next press: Down cycles Controls, DisplayButton, AudioButton, Back and back to
            // Controls, and Up reverses it.
            if (SelectedButton == Controls)
            {
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
                DisplayButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                AudioButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                Back.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                itsUp = Back;
                itsDown = DisplayButton;
            }

            if (SelectedButton == DisplayButton)
            {
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
                Controls.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                AudioButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                Back.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                itsUp = Controls;
                itsDown = AudioButton;
            }

            if (SelectedButton == AudioButton)
            {
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
                DisplayButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                Controls.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                Back.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                itsUp = DisplayButton;
                itsDown = Back;
            }

            if (SelectedButton == Back)
            {
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
                DisplayButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                AudioButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                Controls.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                itsUp = AudioButton;
                itsDown = Controls;
            }
        }
    }
}
