/*
 * Handles the menu for levels twenty-one to thirty. Start hides lock objects by the saved level,
 * and each lvl_ method stores its number under LevelPlaySelect before changing scene.
 */
using UnityEngine;

public class LevelSelects21sd30 : MonoBehaviour
{
	public GameObject LockedObj;

	void Start()
	{
		// A missing level key reads as 0, so every lock object stays active.
		if (PlayerPrefs.GetInt ("level") <= 0)
			return;
		
		// The search names start at lvl2lock whatever levels this menu lists; for example, level 3
		// hides lvl2lock to lvl4lock.
		for (int i = 2; i <= PlayerPrefs.GetInt("level")+1; i++) {
			LockedObj = null;
			LockedObj = GameObject.Find("lvl" +i+ "lock");
			
			if(LockedObj != null)
			{
				LockedObj.SetActive(false);
			}
		}
	}

	void lvl_21()
	{
		PlayerPrefs.SetInt ("LevelPlaySelect",21);
		Application.LoadLevel ("Loading");
	}	
	
	void lvl_22()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",22);
		Application.LoadLevel ("Loading");
		
	}
	
	void lvl_23()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",23);
		Application.LoadLevel ("Loading");
	}
	
	void lvl_24()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",24);
		// Unlike most entries, this loads level24 directly rather than Loading; lvl_28 does the
		// same with level28.
		Application.LoadLevel ("level24");
	}

	void lvl_25()
	{
		PlayerPrefs.SetInt ("LevelPlaySelect",25);
		Application.LoadLevel ("Loading");
	}
	
	void lvl_26()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",26);
		Application.LoadLevel ("Loading");
	}
	
	void lvl_27()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",27);
		Application.LoadLevel ("Loading");
	}
	
	void lvl_28()
	{
		PlayerPrefs.SetInt ("LevelPlaySelect",28);
		Application.LoadLevel ("level28");
	}

	void lvl_29()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",29);
		Application.LoadLevel ("Loading");
	}
	
	void lvl_30()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",30);
		Application.LoadLevel ("Loading");
	}
	
	void BackToMenu()
	{
		Application.LoadLevel ("MainMenu");
	}
}
