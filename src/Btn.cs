/*
 * Switches between a drive mode and a reverse mode by toggling paired UI buttons and the player's
 * light planes. Start finds the player by tag, takes the two lit planes from its children and
 * hides them. Update looks up the two unlit planes again every frame. R and D then show one side
 * of each pair and hide the other, so R and D need LightOFF and LightOFF1 set, either from the
 * Inspector or by at least one Update.
 */
using UnityEngine;

public class Btn : MonoBehaviour {


	public GameObject btnReverse;
	public GameObject btnDrive;

	public GameObject brake1;
	public GameObject gas;

	public GameObject player;
	public GameObject LightON;
	public GameObject LightOFF;
	public GameObject LightON1;
	public GameObject LightOFF1;

	void Start()
	{
		// Needs exactly one object tagged Player in the scene, since the rest of Start and Update
		// dereference it without a check.
		player = GameObject.FindGameObjectWithTag ("Player");
		
		LightON =player.transform.FindChild("PlaneLightON").gameObject;
		LightON1=player.transform.FindChild("PlaneLightON (1)").gameObject;
		
		// Starting in drive shows only the drive button and leaves both lit planes off.
		btnDrive.SetActive (true);
		btnReverse.SetActive (false);

		LightON.SetActive (false);
		LightON1.SetActive (false);


	}

	void Update () {
		// The lookup repeats every frame, so these fields always point at the player's current
		// child of that name.
		LightOFF=player.transform.FindChild("PlaneLightOFF").gameObject;
		LightOFF1=player.transform.FindChild("PlaneLightOFF (1)").gameObject;
	}

	/// <summary>
	/// Reverse mode shows brake1 instead of gas and lights both lit planes while hiding both unlit
	/// ones.
	/// </summary>
	public void R()
	{
	
		btnReverse.SetActive (true);
		btnDrive.SetActive (false);

		brake1.SetActive (true);
		gas.SetActive (false);

		LightON.SetActive (true);
		LightOFF.SetActive (false);
		LightON1.SetActive (true);
		LightOFF1.SetActive (false);
	}

	/// <summary>
	/// Drive mode undoes R: the gas object and both unlit planes show, the brake1 object and both
	/// lit planes hide.
	/// </summary>
	public void D()
	{
		btnDrive.SetActive (true);
		btnReverse.SetActive (false);

		gas.SetActive (true);
		brake1.SetActive (false);

		LightON.SetActive (false);
		LightOFF.SetActive (true);

		LightON1.SetActive (false);
		LightOFF1.SetActive (true);
	}
}
