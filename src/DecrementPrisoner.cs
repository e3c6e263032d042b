/*
 * Counts down remaining prisoners shown in a UI text, taking two per player entry and destroying
 * this trigger at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class DecrementPrisoner : MonoBehaviour 
{
	public Text Prisoner;
	public int Pleft;
	public GameObject nextcube;
	
	
	void Start () 
	{
		
	}
	void Update () 
	{
		Prisoner.text =Pleft.ToString();
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player" )
		{
			Pleft=Pleft-2;

			nextcube.SetActive(true);
		}

		// Only an exact zero destroys the object, so a start of 4 ends after two entries while an
		// odd start never reaches zero.
		if (Pleft == 0) 
		{

			Destroy(this.gameObject);
			}

	}

	
	
}
