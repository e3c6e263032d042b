using UnityEngine;

public class prisondrop : MonoBehaviour {
	public GameObject character2;
	public GameObject prisoner1;
	public GameObject cubeprisoner;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter (Collider col)
	{
		if(col.tag == "Player")
		{
			
			// The copy takes the marker's pose, so it spawns before the marker is hidden.
			Instantiate (prisoner1, cubeprisoner.transform.position, cubeprisoner.transform.rotation);
			cubeprisoner.SetActive(false);
			
			character2.SetActive(false);
		}
	}
}
