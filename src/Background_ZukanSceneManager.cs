/*
 * Plays the Zukan BGM and hides the front UI's text area on start; Escape or the home button plays
 * a click sound and switches to the Field window.
 */
using UnityEngine;

namespace naichilab
{
	public class Background_ZukanSceneManager : SingletonMonoBehaviour<Background_ZukanSceneManager>
	{

		[SerializeField] public bool Debug_AllOpen;

		private void Start()
		{
			BgmManager.Instance.Play("Zukan", true);
			GameManager.Instance.FrontUIManager.TextAreaVisible = false;
		}

		private void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				HomeButtonClicked();
			}
		}

		public void HomeButtonClicked()
		{
			SeManager.Instance.Play("button");
			GameManager.Instance.SceneSwitcher.ChangeWindow(Windows.Field);
		}
	}
}
