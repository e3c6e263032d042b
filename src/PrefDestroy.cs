using UnityEngine;

public class PrefDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col){

		// Later hits queue more destroys; removal still comes 2.5 seconds after the first.
		Destroy(gameObject,2.5f);
	}
}
