using UnityEngine;

public class camMOVE : MonoBehaviour {

	public GameObject target;

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.LookAt(target.transform);
		// Orbits the world X axis through the target at 50 degrees a second, a lap per 7.2
		// seconds.
		transform.RotateAround(target.transform.position, Vector3.right, Time.deltaTime *50f);

	}
}
