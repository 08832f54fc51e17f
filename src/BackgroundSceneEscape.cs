/*
 * Quits the application when Escape is pressed and no dialog is open, first telling the game
 * manager it is pausing.
 */
using System.Linq;
using UnityEngine;
using naichilab;

public class BackgroundSceneEscape : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(GameManager.Instance.SceneSwitcher.GetCurrentDialogs().Any() == false)
			{
				GameManager.Instance.OnApplicationPause(true);
				Application.runInBackground = false;
				Application.Quit();
			}
		}
	}
}
