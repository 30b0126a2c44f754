/*
 * Tracks a zombie's hit points and, once damage brings them to zero or below, shuts the zombie
 * down through Dead: it disables the hand, head and body colliders, the Zombie script and the
 * NavMeshAgent on GOPos, then plays a random death animation. Dead adds 10 points through
 * ScoreManager, raises the stored Kills and Scores counters, and destroys GOPos ten seconds later.
 * ShowTex sets the show flag for 1.5 seconds, and OnGUI draws the score texture while it is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZombieDamage : MonoBehaviour
{
	public float maximumHitPoints = 100.0f;
	public float hitPoints = 100.0f;
	public GameObject GOPos;
	public ScoreManager scoreManager;
	public string[] DeathAnim;
	public Texture2D ScoreTex;
	public Rect r1 = new Rect(0,0,0,0);
	public bool show = false;
	public float native_width = 1280;
	public float native_height = 800;
	public GameObject[] Hands;
	public CapsuleCollider Head;
	public GameObject PS;

	void Start()
	{
		// The ScoreManager object is found by name here, and ApplyDamage and Dead both depend on
		// it.
		scoreManager = (ScoreManager)GameObject.Find("ScoreManager").GetComponent("ScoreManager"); 
		PS = GameObject.Find("PlayServices");
	}	
	
	void ApplyDamage(float damage)
	{				
		hitPoints -= damage;	
		StartCoroutine(scoreManager.DrawCrosshair());
		if (hitPoints <= 0) Dead();
	}

	void Dead()
	{
		// Hands needs at least two entries.
		Hands[0].SetActive(false);
		Hands[1].SetActive(false);
		Head.enabled = false;
		StartCoroutine(ShowTex());
		StartCoroutine(scoreManager.addScore(10));
		CapsuleCollider MyCollider = gameObject.GetComponent<CapsuleCollider>();
		MyCollider.enabled = false;
		Zombie CS = GOPos.GetComponent<Zombie>();
		CS.enabled = false;
		NavMeshAgent NMA = GOPos.GetComponent<NavMeshAgent>();
		NMA.enabled = false;
		// The integer overload of Random.Range excludes its upper bound, so three names give an
		// index of 0, 1 or 2.
		int i = Random.Range(0,DeathAnim.Length); 
		GetComponent<Animation>()[DeathAnim[i]].speed = 2;
		GetComponent<Animation>().CrossFade(DeathAnim[i]);
		int K = PlayerPrefs.GetInt("Kills");
		K += 1;
		PlayerPrefs.SetInt("Kills", K);
		int S = PlayerPrefs.GetInt("Scores");
		S += 10;
		PlayerPrefs.SetInt("Scores", S);	
		
		GOPos.gameObject.tag = "Untagged";		
		ZombieSpwaner.count = 1;		
		NextPOS.Count++;
		if (Application.platform == RuntimePlatform.Android) PS.SendMessage("Killed");
		Destroy(GOPos,10);					
	}			

	void OnGUI()
	{
		// Rect r1 is laid out in 1280x800 units, so a 1920x1200 screen gives a scale of 1.5 on
		// both axes.
		float scale_x = Screen.width/native_width; 
		float scale_y = Screen.height/native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scale_x, scale_y, 1)); 
		
		if (show && !PauseMenu.isPaused) GUI.DrawTexture(r1,ScoreTex,ScaleMode.ScaleToFit,true,0);
	}
	
	IEnumerator ShowTex()
	{
		show = true;
		yield return new WaitForSeconds(1.5f);
		show = false;
	}
}
