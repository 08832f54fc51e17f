/*
 * Runs the planet scene's ending. On start it loads the saved character's animators, picks an
 * ending BGM and writes an intro message through the game manager's message window. Ending turns
 * off both touch detectors and starts a coroutine that fades the BGM and the screen to black, then
 * writes the parents' lines through this scene's own message window manager. Once those messages
 * complete, the callback starts a second fade. It then shows the clear-hint dialog on the first
 * clear and the review dialog depending on review status, waiting for each dialog to close before
 * switching to the title window.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace naichilab
{

	public class Background_WakuseiSceneManager : SingletonMonoBehaviour<Background_WakuseiSceneManager>
	{
		[SerializeField] CharacterAnimatorControllerManager characterAnimManager;
		[SerializeField] WakuseiAnimatorControllerManager wakuseiAnimManager;
		[SerializeField] EndingTouchDetector characterTouchDetector;
		[SerializeField] EndingTouchDetector wakuseiTouchDetector;
		[SerializeField] Image fadeImage;
		[SerializeField] Image fadeImage2;
		[SerializeField] MessageWindow MessageWindow;
		/// <summary>
		/// This is not GameManager's MessageWindowManager: it drives the scene's own MessageWindow,
		/// is used only for the parents' lines, and its completion callback leads to the second
		/// fade.
		/// </summary>
		IMessageWindowManager MessageWindowManager = new MessageWindowManager();



		private void Start()
		{
			fadeImage.enabled = false;
			fadeImage2.enabled = false;
			// The window stays hidden until EndingCoroutine shows it after the first fade.
			MessageWindow.gameObject.SetActive(false);
			MessageWindowManager.SetMessageWindow(MessageWindow);

			var characterId = GameManager.Instance.SaveData.CharacterId();
			characterAnimManager.SetAnimatorController(characterId);
			characterAnimManager.GetComponent<Animator>().SetTrigger("StartAnim");
			wakuseiAnimManager.SetAnimatorController(characterId);
			// Only Satori has its own ending track; every other character plays the shared
			// "Ending" one.
			if (characterId == CharacterId.c44_Satori)
			{
				BgmManager.Instance.Play("Ending_satori", true);
			}
			else
			{
				BgmManager.Instance.Play("Ending", true);
			}

			GameManager.Instance.FrontUIManager.ChangeButtonPanel(BottomButtonsController.PanelType.Wakusei);

			var sb = new StringBuilder();
			if (LanguageDetecter.IsJapanese)
			{
				sb.AppendLine("なんということでしょう");
				sb.AppendLine("これが むすこの つくった");
				sb.AppendLine("わくせいです");
			}
			else
			{
				sb.AppendLine("Well, what can we say? This is the planet the boy created.");
			}
			GameManager.Instance.MessageWindowManager.Write(sb.ToString());
		}


		public void Ending()
		{
			GameManager.Instance.SceneSwitcher.CloseDialog();

			// Both triggers are switched off before the coroutine starts and stay off for the rest
			// of the sequence.
			wakuseiTouchDetector.EnableTrigger = false;
			characterTouchDetector.EnableTrigger = false;

			StartCoroutine(EndingCoroutine());
		}


		IEnumerator EndingCoroutine()
		{
			Debug.Log("StartEnding");

			//BGM止める
			BgmManager.Instance.TimeToFade = 3.0f;
			BgmManager.Instance.Stop();

			//まっくらにする
			var color = Color.black;
			int interval = 3;
			fadeImage.color = new Color(color.r, color.g, color.b, 0);
			fadeImage.enabled = true;
			float time = 0;
			// Alpha ramps from 0 to 1 over three seconds of frame time; for example, at time 1.5
			// it is 1.5 / 3 = 0.5.
			while (time <= interval)
			{
				var alpha = Mathf.Lerp(0f, 1f, time / interval);
				fadeImage.color = new Color(color.r, color.g, color.b, alpha);
				time += Time.deltaTime;
				yield return 0;
			}

			BgmManager.Instance.TimeToFade = 1;
			yield return new WaitForSeconds(1f);

			//メッセージウィンドウを表示
			MessageWindow.gameObject.SetActive(true);
			// Registers OnMessageCompleted, which starts the second fade once the messages written
			// below are done.
			MessageWindowManager.SetCompletedCallback(this.OnMessageCompleted);

			var characterId = GameManager.Instance.SaveData.CharacterId();
			List<string> msgs = new List<string>();

			// Both switches cover the same five ids; for any other id neither adds a line, so msgs
			// holds only the final empty string.
			switch (characterId)
			{
				case CharacterId.c41_Taiyo:
					msgs.Add(LanguageDetecter.IsJapanese ? "ちち「すばらしい！ かんぺきな むすこに そだってくれた。 わたしのゆめが かなうぞ！」" : "Father: \"Amazing! You've raised my son perfectly! My dream has come true!\"");
					break;
				case CharacterId.c42_Bunbun:
					msgs.Add(LanguageDetecter.IsJapanese ? "ちち「このいきものは なんだ？ すべて おなじみためでは ないか。」" : "Father: \"What is this thing? He hasn't changed form at all!\"");
					break;
				case CharacterId.c43_Hedoro:
					msgs.Add(LanguageDetecter.IsJapanese ? "ちち「このほしは なんだ？ いきものの すめるところが なさすぎる！」" : "Father: \"What is this planet! What creature could live in such filth?\"");
					break;
				case CharacterId.c44_Satori:
					msgs.Add(LanguageDetecter.IsJapanese ? "ちち「おまえは いきているのか？ しんでいるのか？ なぜ なにも こたえない？」" : "Father: \"Are you dead or alive? ...Why aren't you answering?!\"");
					break;
				case CharacterId.c45_Futsuu:
					msgs.Add(LanguageDetecter.IsJapanese ? "ちち「わたしの ほしと そっくりだな。 やはり おやこは にてしまうのか。」" : "Father: \"Looks exactly like my planet! That's my boy!\"");
					break;
			}

			// Only Taiyo gets the mother's praise line; the other four share one line.
			switch (characterId)
			{
				case CharacterId.c41_Taiyo:
					msgs.Add(LanguageDetecter.IsJapanese ? "はは「よくがんばりましたね。 わたしの あいする むすこ。」" : "Mother: \"You have done well, my loving son.\"");
					break;
				case CharacterId.c42_Bunbun:
				case CharacterId.c43_Hedoro:
				case CharacterId.c44_Satori:
				case CharacterId.c45_Futsuu:
					msgs.Add(LanguageDetecter.IsJapanese ? "はは「あなたが どんなすがたに そだっても わたしは あなたを あいしていますよ。」" : "Mother: \"Whatever you grow to be, I will still love you.\"");
					break;
			}

			msgs.Add(string.Empty);
			MessageWindowManager.Write(msgs);
		}

		void OnMessageCompleted()
		{
			StartCoroutine(EndingCoroutine2());
		}

		IEnumerator EndingCoroutine2()
		{
			var color = Color.black;
			int interval = 3;

			// A second image is used, so the first one, already black, stays enabled underneath;
			// the ramp is the same 3 seconds as the first fade.
			fadeImage2.color = new Color(color.r, color.g, color.b, 0);
			fadeImage2.enabled = true;
			float time = 0;
			while (time <= interval)
			{
				var alpha = Mathf.Lerp(0f, 1f, time / interval);
				fadeImage2.color = new Color(color.r, color.g, color.b, alpha);
				time += Time.deltaTime;
				yield return 0;
			}

			yield return new WaitForSeconds(1f);

			// The hint dialog appears only when ClearCount is exactly 1, followed by a 1-second
			// wait before polling.
			if (GameManager.Instance.SaveData.ClearCount == 1)
			{
				MyLogger.Log("ゲームクリアヒントダイアログを表示する");
				SeManager.Instance.Play("button");
				GameManager.Instance.SceneSwitcher.ShowDialog(Dialogs.ClearHint);
				yield return new WaitForSeconds(1f);
			}
			else
			{
				MyLogger.Log("ゲームクリアヒントダイアログを表示しない。クリア回数＝" + GameManager.Instance.SaveData.ClearCount.ToString());
			}

			while (true)
			{
				// This check runs every 0.5 s of real time, which Time.timeScale does not affect,
				// until no dialog is open, so the review dialog is never shown while the hint is
				// still up.
				if (GameManager.Instance.SceneSwitcher.GetCurrentDialogs().Any())
				{
					yield return new WaitForSecondsRealtime(0.5f);
				}
				else
				{
					break;
				}
			}

			//レビューダイアログの出現判定を行って、条件を満たしていれば出現させる
			var rs = GameManager.Instance.SaveData.ReviewStatus();
			// The review request appears only for None or MataKondo; any other status goes straight
			// on.
			if (rs == ReviewStatus.None || rs == ReviewStatus.MataKondo)
			{
				MyLogger.Log("レビューダイアログを表示する");
				SeManager.Instance.Play("button");
				GameManager.Instance.SceneSwitcher.ShowDialog(Dialogs.ReviewEnding);
				yield return new WaitForSeconds(1f);
			}
			else
			{
				MyLogger.Log("レビューダイアログを表示しない");
			}

			//レビューダイアログは表示されても出なくてもどちらでも先に進む
			while (true)
			{
				// The same real-time polling here means the title window opens only after every
				// dialog, including the review one, has closed.
				if (GameManager.Instance.SceneSwitcher.GetCurrentDialogs().Any())
				{
					yield return new WaitForSecondsRealtime(0.5f);
				}
				else
				{
					break;
				}
			}

			GameManager.Instance.SceneSwitcher.ChangeWindow(Windows.Title);
		}
	}
}
