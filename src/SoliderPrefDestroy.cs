using UnityEngine;

public class SoliderPrefDestroy : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    /// <summary>
    /// Any collision, with anything, removes this object 2.5 seconds later.
    /// </summary>
    void OnCollisionEnter(Collision col)  
	{
        Destroy(gameObject, 2.5f);
    }
}
