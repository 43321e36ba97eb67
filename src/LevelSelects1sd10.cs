/*
 * Handles the menu for levels one to ten. Start hides lock objects up to the saved level, and each
 * lvl_ method stores its number under LevelPlaySelect before changing scene, so the next scene can
 * read it.
 */
using UnityEngine;

public class LevelSelects1sd10 : MonoBehaviour
{
	public GameObject LockedObj;

	void Start()
	{
		// A missing level key reads as 0, so every lock object stays active.
		if (PlayerPrefs.GetInt ("level") <= 0)
			return;
		
		// With level 3, i runs from 2 to 4, hiding lvl2lock, lvl3lock and lvl4lock; names that are
		// not found are skipped.
		for (int i = 2; i <= PlayerPrefs.GetInt("level")+1; i++) {
			LockedObj = null;
			LockedObj = GameObject.Find("lvl" +i+ "lock");
			
			if(LockedObj != null)
			{
				LockedObj.SetActive(false);
			}
		}
	}

	void lvl_1()
	{
		PlayerPrefs.SetInt ("LevelPlaySelect",1);
		Application.LoadLevel ("Loading");
	}	
	
	void lvl_2()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",2);
		Application.LoadLevel ("Loading");
		
	}
	
	void lvl_3()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",3);
		Application.LoadLevel ("Loading");
	}
	
	void lvl_4()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",4);
		Application.LoadLevel ("Loading");
	}

	void lvl_5()
	{
		PlayerPrefs.SetInt ("LevelPlaySelect",5);
		// Goes straight to level5 rather than through Loading.
		Application.LoadLevel ("level5");
	}
	
	void lvl_6()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",6);
		Application.LoadLevel ("Loading");
	}
	
	void lvl_7()
	{
		PlayerPrefs.SetInt ("LevelPlaySelect",7);
		Application.LoadLevel ("Loading");
	}
	
	void lvl_8()
	{
		PlayerPrefs.SetInt ("LevelPlaySelect",8);
		Application.LoadLevel ("level8");
	}

	void lvl_9()
	{
		
		PlayerPrefs.SetInt ("LevelPlaySelect",9);
		Application.LoadLevel ("Loading");
	}	

	void lvl_10()
	{
		PlayerPrefs.SetInt ("LevelPlaySelect",10);
		Application.LoadLevel ("Loading");
	}
	
	void BackToMenu()
	{
		Application.LoadLevel ("MainMenu");
	}
}
