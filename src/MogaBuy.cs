using UnityEngine;

[System.Serializable]
public class MogaBuy : MonoBehaviour {

	private Moga_Input Input;
	
	private GameObject mogaManagerObject;
	private Moga_ControllerManager mogaManagerScript;
	public bool mogaFound = false;
	
	private KeyCode ButtonX;
	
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
			mogaFound = mogaManagerScript.isControllerConnected();
			if(mogaManagerScript != null)
			{
				//Set up buttons to player1
				ButtonX = mogaManagerScript.p1ButtonX;
			}
		}
		
		// Highlight and presses only happen if a controller was connected when Start ran;
		// connecting one later changes nothing for this object.
		if(mogaFound)
		{
			SelectedButton = MyButton;
			SelectedButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// X sends OnClick to the selected button, the same message NGUI delivers when the button
		// is tapped.
		if(mogaFound && SelectedButton != null && Moga_Input.GetKeyDown(ButtonX))
			SelectedButton.gameObject.SendMessage("OnClick");
	}
}
