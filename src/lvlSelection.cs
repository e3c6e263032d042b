/*
 * Drives a level selection screen that shows one panel at a time and hides each level's lock once
 * PlayerPrefs records that level as unlocked. Next and Previous hide all panels and step the
 * index. Update then shows the panel at that index and wraps the index at either end. Back and
 * Levels load scenes by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvlSelection : MonoBehaviour {
	
	public GameObject[] panels;
	
	/// <summary>
	/// Index of the panel on show; it can go one step past either end until Update wraps it.
	/// </summary>
	private int Index;
	
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;
	public GameObject lock7;
	public GameObject lock8;
	public GameObject lock9;
	public GameObject lock10;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a level stays locked until its key is
		// set to 1. The check runs every frame, so an unlock shows at once. Level 1 has no lock.
		if(PlayerPrefs.GetInt("lvl2") == 1)
		{
			lock2.SetActive(false);
		}
		else{
			lock2.SetActive(true);
		}
		if(PlayerPrefs.GetInt("lvl3") == 1)
		{
			lock3.SetActive(false);
		}
		else{
			lock3.SetActive(true);
		}
		if(PlayerPrefs.GetInt("lvl4") == 1)
		{
			lock4.SetActive(false);
		}
		else{
			lock4.SetActive(true);
		}
		if(PlayerPrefs.GetInt("lvl5") == 1)
		{
			lock5.SetActive(false);
		}
		else{
			lock5.SetActive(true);
		}
		if(PlayerPrefs.GetInt("lvl6") == 1)
		{
			lock6.SetActive(false);
		}
		else{
			lock6.SetActive(true);
		}
		if(PlayerPrefs.GetInt("lvl7") == 1)
		{
			lock7.SetActive(false);
		}
		else{
			lock7.SetActive(true);
		}
		if(PlayerPrefs.GetInt("lvl8") == 1)
		{
			lock8.SetActive(false);
		}
		else{
			lock8.SetActive(true);
		}
		if(PlayerPrefs.GetInt("lvl9") == 1)
		{
			lock9.SetActive(false);
		}
		else{
			lock9.SetActive(true);
		}
		if(PlayerPrefs.GetInt("lvl10") == 1)
		{
			lock10.SetActive(false);
		}
		else{
			lock10.SetActive(true);
		}
		
		
		
		
		// These checks show only the panel at Index, and only for Index 0 to 9. Every other panel
		// stays as Next or Previous left it, which is hidden.
		if (Index == 0) 
		{
			panels[Index].SetActive(true);
		}
		if (Index == 1) 
		{
			panels[Index].SetActive(true);
		}
		if (Index == 2) 
		{
			panels[Index].SetActive(true);
		}
		if (Index == 3) 
		{
			panels[Index].SetActive(true);
		}
		if (Index == 4) 
		{
			panels[Index].SetActive(true);
		}
		if (Index == 5) 
		{
			panels[Index].SetActive(true);
		}
		if (Index == 6) 
		{
			panels[Index].SetActive(true);
		}
		if (Index == 7) 
		{
			panels[Index].SetActive(true);
		}
		if (Index == 8) 
		{
			panels[Index].SetActive(true);
		}
		if (Index == 9) 
		{
			panels[Index].SetActive(true);
		}
		
		// Stepping past the last panel shows nothing for one frame, then wraps to panel 0.
		// Example: with 10 panels, Index 10 resets to 0. Stepping back from panel 0 wraps to the last.
		if (Index == panels.Length) 
		{
			Index = 0;
		}
		if (Index < 0) 
		{
			Index = panels.Length - 1;
		}
	}
	/// <summary>
	/// Every panel is hidden before the step, so the following Update leaves just one panel
	/// visible.
	/// </summary>
	public void Next ()
	{
		foreach (var panel in panels) 
		{
			panel.SetActive(false);
		}
		Index++;
	}
	public void Previous ()
	{
		foreach (var panel in panels) 
		{
			panel.SetActive(false);
		}
		Index--;
	}
	public void Back()
	{
		Application.LoadLevel("Main");
	}
	public void Levels (string name)
	{
		Application.LoadLevel(name);
	}
}
