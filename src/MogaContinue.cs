/*
 * Drives a three-button menu from a controller. Start looks up the Moga_ControllerManager, copies
 * player one's key codes and highlights PlayContinue. Update then sends OnClick for A and B
 * presses, and moves the highlight with the D-pad around the loop PlayContinue, Weapons, Back.
 * itsUp and itsDown hold the current button's neighbours and are rebuilt each frame from the
 * selection. Nothing happens unless a controller was connected at Start.
 */
using UnityEngine;

[System.Serializable]
public class MogaContinue : MonoBehaviour {

	private Moga_Input Input;
	
	public GameObject Back;
	/// <summary>
	/// Targets of the next Up and Down press; Start and Update overwrite them, so inspector values
	/// are lost once a controller is found.
	/// </summary>
	public GameObject itsUp;
	public GameObject itsDown;
	
	private GameObject mogaManagerObject;
	private Moga_ControllerManager mogaManagerScript;
	public bool mogaFound = false;
	
	private KeyCode Up;
	private KeyCode Down;
	private KeyCode Left;
	private KeyCode Right;
	private KeyCode ButtonA;
	private KeyCode ButtonB;
	
	private GameObject SelectedButton;
	public GameObject PlayContinue;
	public GameObject Weapons;
	
	// Use this for initialization
	void Start () 
	{
		mogaManagerObject = GameObject.Find("MogaControllerManager");
		Input = gameObject.GetComponent<Moga_Input>();
		
		//If the manager object is found
		if(mogaManagerObject != null)
		{
			//Set up reference to the script and if a controller is connected via the Moga app
			mogaManagerScript = mogaManagerObject.GetComponent<Moga_ControllerManager>();
			// Read only once here; Update never re-checks the connection.
			mogaFound = mogaManagerScript.isControllerConnected();
			if(mogaManagerScript != null)
			{
				//Set up buttons to player1
				Up = mogaManagerScript.p1ButtonDPadUp;
				Down = mogaManagerScript.p1ButtonDPadDown;
				ButtonA = mogaManagerScript.p1ButtonA;
				ButtonB = mogaManagerScript.p1ButtonB;
			}
		}
		
		if(mogaFound)
		{
			SelectedButton = PlayContinue;
			SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
			itsUp = Back;
			itsDown = Weapons;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mogaFound)
		{
			// B clicks Back whatever is selected; SendMessage reaches every OnClick on that
			// object.
			if(Moga_Input.GetKeyDown(ButtonB))
				Back.gameObject.SendMessage("OnClick");
			
			if(SelectedButton != null && Moga_Input.GetKeyDown(ButtonA))
				SelectedButton.gameObject.SendMessage("OnClick");
			
			// The move comes before the neighbour blocks below. For example, Up from Weapons lands
			// on PlayContinue, and the PlayContinue block then resets its neighbours to Back and
			// Weapons in the same frame.
			if(Moga_Input.GetKeyDown(Up))
			{
				SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
				SelectedButton = itsUp;
				SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);					
			}
			
			if(Moga_Input.GetKeyDown(Down))
			{
				SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
				SelectedButton = itsDown;
				SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
			}
			
			// Whichever block matches re-highlights the selection, sets the other two buttons to
			// Normal and sets its neighbours, so a stray highlight is cleared every frame.
			if(SelectedButton == PlayContinue)
			{
				SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
				Weapons.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
				Back.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
				itsUp = Back;
				itsDown = Weapons;
			}
			if(SelectedButton == Weapons)
			{
				SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
				PlayContinue.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
				Back.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
				itsUp = PlayContinue;
				itsDown = Back;
			}
			if(SelectedButton == Back)
			{
				SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
				Weapons.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
				PlayContinue.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
				itsUp = Weapons;
				itsDown = PlayContinue;
			}
		}
	}
}
