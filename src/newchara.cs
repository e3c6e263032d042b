/*
 * Walks a character toward the cube after the player enters this trigger. OnTriggerEnter switches
 * the animator to walking and sets a per-instance flag that Update checks each frame.
 */
using UnityEngine;

public class newchara : MonoBehaviour {

	public GameObject cube;
	public GameObject truck;
	public GameObject character;
	public GameObject player;
	public Animator Walkchar;
	
	private bool move;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!move) return;
		character.transform.LookAt (cube.transform);
		
		character.transform.position = Vector3.MoveTowards (character.transform.position, cube.transform.position, 1*Time.deltaTime);
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			Walkchar.SetBool ("Idel",false);
			Walkchar.SetBool ("Walk",true);
			move = true;
			
		}
	}
}
