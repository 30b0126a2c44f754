using UnityEngine;

[System.Serializable]
public class MogaNext : MonoBehaviour {

	private Moga_Input Input;
	
	private GameObject mogaManagerObject;
	private Moga_ControllerManager mogaManagerScript;
	public bool mogaFound = false;
	
	private KeyCode Left;
	
	private GameObject SelectedButton;
	public GameObject NextButton;
	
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
			mogaFound = mogaManagerScript.isControllerConnected();
			if(mogaManagerScript != null)
			{
				//Set up buttons to player1
				Left = mogaManagerScript.p1ButtonDPadLeft;
			}
		}
		
		// The button is highlighted only if a controller was connected when Start ran.
		if(mogaFound)
		{
			SelectedButton = NextButton;
			SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// On this screen the D-pad left press, not a face button, sends OnClick to NextButton, the
		// message NGUI delivers on a tap.
		if(mogaFound && SelectedButton != null && Moga_Input.GetKeyDown(Left))
			SelectedButton.gameObject.SendMessage("OnClick");
	}
}
