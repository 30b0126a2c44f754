/*
 * Lets a gamepad read through Moga_Input drive a four-button menu. Start finds the scene object
 * named MogaControllerManager, records whether a controller is connected and copies player-one key
 * codes from it. When a controller is connected, Update turns D-pad Up and Down into a moving
 * Hover highlight over SinglePlayer, MultiPlayer, Options and Exit, and turns A and B into OnClick
 * messages. The highlighted button and its up and down neighbours sit in fields that Update
 * rewrites each frame, which links the four buttons into a wrapping ring.
 */
using System;
using UnityEngine;

[Serializable]
public class MogaMenu : MonoBehaviour
{
    private Moga_Input Input;
    private GameObject mogaManagerObject;
    private Moga_ControllerManager mogaManagerScript;
    /// <summary>
    /// Set once in Start from the manager's connection check. While it is false, Update does
    /// nothing and no button gets highlighted.
    /// </summary>
    public bool mogaFound = false;
    private KeyCode SelectKey;
    private KeyCode Up, Down, Left, Right;
    private KeyCode ButtonA, ButtonB, ButtonX, ButtonY;
    private KeyCode ButtonR2, ButtonR1, ButtonL2, ButtonL1;
    private KeyCode StartButton;
    private GameObject SelectedButton;

    public GameObject SinglePlayer;
    public GameObject MultiPlayer;
    public GameObject Options;
    public GameObject Exit;
    /// <summary>
    /// These are the neighbours reached by Up and Down. They are public, but Start and Update
    /// overwrite them whenever mogaFound is true, so values set elsewhere don't last.
    /// </summary>
    public GameObject itsUp;
    public GameObject itsDown;
    public GameObject MogaNotif;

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
                // Start runs before the first Update, so registration happens before any
                // GetKeyDown query below.
                Moga_Input.RegisterMogaController();

                Up = mogaManagerScript.p1ButtonDPadUp;
                Down = mogaManagerScript.p1ButtonDPadDown;
                Left = mogaManagerScript.p1ButtonDPadLeft;
                Right = mogaManagerScript.p1ButtonDPadRight;

                ButtonA = mogaManagerScript.p1ButtonA;
                ButtonB = mogaManagerScript.p1ButtonB;
                ButtonX = mogaManagerScript.p1ButtonX;
                ButtonY = mogaManagerScript.p1ButtonY;
                ButtonR1 = mogaManagerScript.p1ButtonR1;
                ButtonR2 = mogaManagerScript.p1ButtonR2;
                ButtonL1 = mogaManagerScript.p1ButtonL1;
                ButtonL2 = mogaManagerScript.p1ButtonL2;

                SelectKey = mogaManagerScript.p1ButtonSelect;
                StartButton = mogaManagerScript.p1ButtonStart;
            }
        }

        // The menu opens on SinglePlayer with Exit above and MultiPlayer below, the same links the
        // SinglePlayer case in Update sets. MogaNotif is shown only when a controller is
        // connected.
        if (mogaFound)
        {
            MogaNotif.SetActive(true);
            SelectedButton = SinglePlayer;
            SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
            itsUp = Exit;
            itsDown = MultiPlayer;
        }
    }

    public virtual void Update()
    {
        if (mogaFound)
        {
            // B always sends OnClick to Exit, whatever is highlighted.
            if (Moga_Input.GetKeyDown(ButtonB))
                Exit.gameObject.SendMessage("OnClick");

            if (SelectedButton != null)
            {
                // A is checked before the D-pad. In a frame with both A and Down pressed, the
                // click goes to the button that was highlighted when the frame began.
                if (Moga_Input.GetKeyDown(ButtonA))
                    SelectedButton.gameObject.SendMessage("OnClick");
            }

            // Moves use the neighbours set last frame, and those aren't recomputed until the
            // blocks below. If Up and Down are pressed together on SinglePlayer, Up goes to Exit,
            // then Down goes to MultiPlayer, the old itsDown.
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

            // These four blocks run every frame: they set Hover on the selection, set Normal on
            // the other three and set the neighbours for the next press. Together they form a
            // ring. Pressing Down from SinglePlayer gives MultiPlayer, then Options, then Exit,
            // then SinglePlayer again, and Up walks the ring in reverse.
            if (SelectedButton == SinglePlayer)
            {
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
                MultiPlayer.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                Options.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                Exit.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                itsUp = Exit;
                itsDown = MultiPlayer;
            }

            if (SelectedButton == MultiPlayer)
            {
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
                SinglePlayer.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                Options.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                Exit.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                itsUp = SinglePlayer;
                itsDown = Options;
            }

            if (SelectedButton == Options)
            {
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
                MultiPlayer.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                SinglePlayer.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                Exit.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                itsUp = MultiPlayer;
                itsDown = Exit;
            }

            if (SelectedButton == Exit)
            {
                SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
                MultiPlayer.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                Options.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                SinglePlayer.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
                itsUp = Options;
                itsDown = SinglePlayer;
            }
        }
    }
}
