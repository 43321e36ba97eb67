/*
 * Each method either loads a fixed, named scene or quits the application; no state is kept.
 */
using UnityEngine;

public class ControllMainMenu : MonoBehaviour {
	void PlayGame()
	{
		
		Application.LoadLevel("ZoneSelect");
		
	}
	
	void ShopWeapon()
	{
		Application.LoadLevel ("ShopWeapon");
	}
	
	void ExitGame()
	{
		Application.Quit();
	}
	
	void SettingOption()
	{
		Application.LoadLevel ("Setting");
	}

}
