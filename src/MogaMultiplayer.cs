/*
 * Lets a controller work a two-button screen holding BuyNow and Back. Start finds the
 * Moga_ControllerManager, takes player one's key codes and highlights BuyNow. Update clicks Back
 * on B and the selection on A. Both Up and Down swap the highlight to the other button, because
 * itsUp and itsDown always name the same neighbour.
 */
using UnityEngine;

[System.Serializable]
public class MogaMultiplayer : MonoBehaviour {

	private Moga_Input Input;
	
	public GameObject Back;
	/// <summary>
	/// Up and Down neighbours of the selection; with two buttons both point at the other one.
	/// </summary>
	public GameObject itsUp;
	public GameObject itsDown;
	
	private GameObject mogaManagerObject;
	private Moga_ControllerManager mogaManagerScript;
	public bool mogaFound = false;
	
	private KeyCode Up;
	private KeyCode Down;
	private KeyCode ButtonA;
	private KeyCode ButtonB;
	
	private GameObject SelectedButton;
	public GameObject BuyNow;
	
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
			// Set once at Start; Update does nothing when this is false.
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
			SelectedButton = BuyNow;
			SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
			itsUp = Back;
			itsDown = Back;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mogaFound)
		{
			// B sends OnClick to Back regardless of which button is highlighted.
			if(Moga_Input.GetKeyDown(ButtonB))
				Back.gameObject.SendMessage("OnClick");
			
			if(SelectedButton != null && Moga_Input.GetKeyDown(ButtonA))
				SelectedButton.gameObject.SendMessage("OnClick");
			
			// Selection moves first, and the blocks below then fix highlights and neighbours. For
			// example, Down on BuyNow selects Back, and the Back block points both neighbours to
			// BuyNow.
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
			
			if(SelectedButton == BuyNow)
			{
				SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
				Back.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
				itsUp = Back;
				itsDown = Back;
			}
			if(SelectedButton == Back)
			{
				SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
				BuyNow.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
				itsUp = BuyNow;
				itsDown = BuyNow;
			}
		}
	}
}
