/*
 * Hands control over from an animated sequence when this object hits something tagged Cubec. Start
 * fetches the player, the Cubec object and two child characters. Update refetches the player's
 * child camera each frame. The collision then stops characterMove, swaps to rcccam, unfreezes the
 * player's rigidbody, shows both characters and removes this object and the marker objects.
 */
using UnityEngine;

public class CharaDestroy : MonoBehaviour 
{
   public Camera rcccam;
   public Camera animcam;

   public GameObject character2;
   public GameObject prisoner;

   public GameObject player;

   public GameObject cube;

   public GameObject PointRed;

    public GameObject[] dddd;


	void Awake()
	{
		
	}

	void Start()
	{
		player=GameObject.FindGameObjectWithTag ("Player");
		cube=GameObject.FindGameObjectWithTag ("Cubec");

		character2=player.transform.FindChild("Marine_Troop_rifle (1)").gameObject;
		prisoner=player.transform.FindChild("Prisoner_02 (1)").gameObject;
	}

	void Update()
	{

		animcam=player.transform.FindChild("Camera").GetComponent<Camera>();
	}
	
	void OnCollisionEnter(Collision col) 
	{
		if (col.gameObject.tag == "Cubec") 
		{
			// characterMove.move and characterMove.time are static flags on another class that
			// this handler switches off and on.
			characterMove.move=false;
			rcccam.enabled=true;	
			animcam.enabled=false;
			// Clearing constraints lets physics move and rotate the player freely from here on.
			player.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;

			prisoner.SetActive(true);
			character2.SetActive(true);

			// Unity defers the actual destruction until later in the frame, so the lines after
			// this still run.
			Destroy(this.gameObject);
			characterMove.time=true;

            foreach (GameObject point in dddd)
            {
                Destroy(point);
                // This call sits inside the loop, so if dddd is empty PointRed is kept.
                Destroy(PointRed);
            }
		}

	}
}
