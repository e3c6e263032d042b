/*
 * Switches the player's brake lights between lit and unlit planes. Start finds the player, takes
 * both lit brake planes and hides them. Update refetches the unlit planes every frame. On and OFF
 * then show one set and hide the other.
 */
using UnityEngine;

public class brakelight : MonoBehaviour {

	public GameObject LightON;
	public GameObject LightOFF;
	public GameObject LightON1;
	public GameObject LightOFF1;

	public GameObject player;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		
		// Child names are matched exactly, so a renamed child makes FindChild return null and
		// Start fails here.
		LightON =player.transform.FindChild("BrakeONright").gameObject;
		LightON1=player.transform.FindChild("BrakeONLeft").gameObject;
		
		LightON.SetActive (false);
		LightON1.SetActive (false);


		

	}
	
	// Update is called once per frame
	void Update () {
		LightOFF=player.transform.FindChild("PlaneLightOFFBrakeR").gameObject;
		LightOFF1=player.transform.FindChild("PlaneLightOFFBrakeL").gameObject;
	}
	/// <summary>
	/// Shows both lit brake planes and hides both unlit ones, using the unlit references that
	/// Update refreshes.
	/// </summary>
	public void On()
	{

		LightON.SetActive (true);
		LightON1.SetActive (true);
		LightOFF.SetActive (false);
		LightOFF1.SetActive (false);
	}

	/// <summary>
	/// Reverses On, showing the unlit planes again and hiding the lit ones.
	/// </summary>
	public void OFF()
	{


		LightOFF.SetActive (true);
		LightON.SetActive (false);
		LightON1.SetActive (false);
		LightOFF1.SetActive (true);
	}

}
