using UnityEngine;

[System.Serializable]
public class MogaControls : MonoBehaviour {

	private Moga_Input Input;
	
	private GameObject mogaManagerObject;
	private Moga_ControllerManager mogaManagerScript;
	public bool mogaFound = false;
	
	private KeyCode ButtonA;
	
	private GameObject SelectedButton;
	public GameObject MyButton;
	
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
			// ButtonA is only read from the manager if it was found; otherwise the key code keeps
			// its default.
			mogaFound = mogaManagerScript.isControllerConnected();
			if(mogaManagerScript != null)
			{
				//Set up buttons to player1
				ButtonA = mogaManagerScript.p1ButtonA;
			}
		}
		
		if(mogaFound)
		{
			SelectedButton = MyButton;
			SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A sends OnClick to the selected button, the same message NGUI delivers on a tap, but
		// only if a controller was connected at Start.
		if(mogaFound && SelectedButton != null && Moga_Input.GetKeyDown(ButtonA))
			SelectedButton.gameObject.SendMessage("OnClick");
	}
}
