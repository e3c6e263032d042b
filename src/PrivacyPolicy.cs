/*
 * Sends the player to the "Main" scene once the "accept" PlayerPref is 1, either immediately on
 * later launches or after Accept, while Decline briefly shows a panel.
 */
using UnityEngine;
using System.Collections;

public class PrivacyPolicy : MonoBehaviour {
	public GameObject black;
	public GameObject declinePanel;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt("accept")==1) {
			black.SetActive(true);
			Application.LoadLevel("Main");
		}
	}
	void Update () {
	
	}
	public void Accept(){
		PlayerPrefs.SetInt("accept",1);
		Application.LoadLevel("Main");
	}
	public void Decline(){
		declinePanel.SetActive(true);
		StartCoroutine(Remove());
	}
	IEnumerator Remove(){
		// WaitForSeconds uses scaled time, so this four-second hide relies on Start resetting
		// timeScale to 1.
		yield return new WaitForSeconds(4f);
		declinePanel.SetActive(false);
		yield return null;
	}
}
