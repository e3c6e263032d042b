using UnityEngine;

public class Main2 : MonoBehaviour {

	// Read by lvlfail.Awake, so it lasts across scenes.
	public static bool sound = true;

	public void Sound()
	{
		sound = !sound;
		AudioListener.pause = !sound;
	}
}
