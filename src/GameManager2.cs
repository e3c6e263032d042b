/*
 * Shows the level-complete object once the static counter index exceeds the number of Points, then
 * on each later frame writes the next level's unlock flag to PlayerPrefs, picked by the loaded
 * scene name. Start resets index; nothing here increments it.
 */
using UnityEngine;

public class GameManager2 : MonoBehaviour
{

	public GameObject[] Points;
	public static int index;
	public GameObject lvlComplete;
	private bool completed;
	

	// Use this for initialization
	void Start ()
	{
		completed = false;
		index = 0;
		
	}
	// Update is called once per frame
	private void Update(){
		if(completed){
			
			if(Application.loadedLevelName == "secen1"){
			PlayerPrefs.SetInt("lvl2",1);
			}
			if(Application.loadedLevelName == "secen2"){
			PlayerPrefs.SetInt("lvl3",1);
			}
			if(Application.loadedLevelName == "secen3"){
			PlayerPrefs.SetInt("lvl4",1);
			}
			if(Application.loadedLevelName == "secen4"){
			PlayerPrefs.SetInt("lvl5",1);
			}
			if(Application.loadedLevelName == "secen5"){
			PlayerPrefs.SetInt("lvl6",1);
			}
			if(Application.loadedLevelName == "secen6"){
			PlayerPrefs.SetInt("lvl7",1);
			}
			if(Application.loadedLevelName == "secen7"){
			PlayerPrefs.SetInt("lvl8",1);
			}
			if(Application.loadedLevelName == "secen8"){
			PlayerPrefs.SetInt("lvl9",1);
			}
			if(Application.loadedLevelName == "secen9"){
			PlayerPrefs.SetInt("lvl10",1);
			}
		}
	
		completed = false;
		// With 3 points, index must reach 4; the flag writes above lag one frame behind this
		// check.
		if(index > Points.Length){
			lvlComplete.SetActive(true);
			completed = true;
		}
	}
}
