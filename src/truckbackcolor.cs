/*
 * Cycles truck textures and saves the choice. Next and Previous wrap the index, Update applies
 * that texture, and Select stores it.
 */
using UnityEngine;

public class truckbackcolor : MonoBehaviour {
	
	public GameObject TruckBack;
	public Texture[] TruckColor2;

	private int index;
	// Use this for initialization
	void Start () {
		index = 0; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		TruckBack.GetComponent<MeshRenderer>().material.mainTexture = TruckColor2[index];
	}
	public void NextTruckcolor()
	{
		// With 3 textures, index 2 wraps to 0.
		if(index >= TruckColor2.Length -1)
		{
			
			index = 0;
		}
		else
			index ++;
	}
	public void PreviousTruckcolor()
	{
		if(index <= 0)
		{
			index = TruckColor2.Length-1;
		}
		else
			index --;
	}
	public void Select()
	{
		PlayerPrefs.SetInt("TruckColor2",index);
		Application.LoadLevel("LevelSelectionscroll");
	}	
}
