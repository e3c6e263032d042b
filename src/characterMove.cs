/*
 * Walks a character and its followers toward a "Cubetruck" child of the player after the player
 * enters this trigger, and switches cameras. Start finds the tagged player and its child camera.
 * OnTriggerEnter freezes the player's rigidbody and sets the static move flag. Update then steps
 * everyone toward the truck each frame. The static flags are shared by every instance.
 */
using UnityEngine;

public class characterMove : MonoBehaviour {
	public GameObject cubetruck;
	public GameObject character;
	public GameObject player;
	public Animator Walkchar;
	public Animator[] abc;
	public GameObject[] chara;
	
	public Camera rcccam;
	public Camera animcam;
	
	public static bool move;
	public static bool time;
	// Use this for initialization
	void Start () {
		
		time = true;
		player = GameObject.FindGameObjectWithTag ("Player");
		animcam = player.transform.FindChild ("Camera").GetComponent<Camera> ();
		rcccam.enabled = true;
		animcam.enabled = false;
		move = false;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		cubetruck = player.transform.FindChild ("Cubetruck").gameObject;
		if (move == true && character != null) 
		{
			rcccam.enabled = false;
			animcam.enabled = true;
			character.transform.LookAt (cubetruck.transform);
			// At 1 unit per second and 60 frames per second, each step is about 0.017 units, and
			// MoveTowards never overshoots the target.
			character.transform.position = Vector3.MoveTowards (character.transform.position, cubetruck.transform.position, 1 * Time.deltaTime);
			foreach (GameObject prisoner in chara) 
			{
				prisoner.transform.LookAt (cubetruck.transform);
				prisoner.transform.position = Vector3.MoveTowards (prisoner.transform.position, cubetruck.transform.position, 1 * Time.deltaTime);
			}
			foreach (Animator anim in abc)
            {
				anim.SetBool ("idel", false);
				anim.SetBool ("Walk", true);
			}
		}
	}
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") 
		{
			time = false;
			animcam.enabled = true;
			Walkchar.SetBool ("Idel", false);
			Walkchar.SetBool ("Walk", true);
			player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			move = true;
		}
	}
}
