/*
 * Stores LevelPlaySelect under the same PlayerPrefs key, then loads EnterZoneScene, either when
 * OpenScene runs or once the countdown reaches zero.
 */
using UnityEngine;

public class EnterZone : MonoBehaviour {
	public int LevelPlaySelect;
	public string EnterZoneScene;
	protected float timer = 10f;

	void OpenScene () {
		PlayerPrefs.SetInt ("LevelPlaySelect",LevelPlaySelect);
		Application.LoadLevel(EnterZoneScene );
	}

	void Update()
	{
		timer -= Time.deltaTime;
		if (timer <= 0) {
			PlayerPrefs.SetInt ("LevelPlaySelect",LevelPlaySelect);
			Application.LoadLevel(EnterZoneScene );
		}

	}


}
