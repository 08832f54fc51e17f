/*
 * Plays the splash logos one after another on this Image, under a full-screen overlay drawn in
 * OnGUI whose alpha the coroutine animates. Each logo fades in, stays, then fades out, and a touch
 * or click skips whatever remains of the current logo. After the last logo the overlay is left
 * opaque, and GameManager.LogoDisplayEnded opens the first window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace naichilab
{
    [RequireComponent(typeof(Image))]
    public class LogoViewer : MonoBehaviour
    {
        [SerializeField, Tooltip("表示するロゴ画像を指定します。")]
        List<Sprite> LogoImages = new List<Sprite>();
        [SerializeField, Range(0.1f, 5), Tooltip("各ロゴを表示する時間を指定します。")]
        float DisplayTime = 2.0f;
        [SerializeField, Range(0.1f, 5), Tooltip("ロゴとロゴの移り変わりに要する時間を指定します。")]
        float TransitionTime = 1.0f;

        [SerializeField] Color fadeColor = Color.black;

        float fadeAlpha;
        /// <summary>
        /// Set by Update on any touch or left click, and reset at the start of each logo.
        /// </summary>
        bool touched;

        void Start()
        {
            StartCoroutine(TransImage());
        }
        void Update()
        {
            if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
            {
                touched = true;
            }
        }

        public void OnGUI()
        {
            fadeColor.a = fadeAlpha;
            GUI.color = fadeColor;
            // Alpha 1 hides the logo completely; alpha 0 shows it fully.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
        }

        /// <summary>
        /// イメージを滑らかに消したり表示したりしながら次々とロゴ画像を
        /// 表示していくコルーチン
        /// </summary>
        IEnumerator TransImage()
        {
            if (Application.isShowingSplashScreen)
            {
                // Waits 0.1 seconds once if the engine splash is still showing; it does not loop
                // until the splash ends.
                yield return new WaitForSeconds(0.1f);
            }

            Image img = GetComponent<Image>();
            fadeAlpha = 1;
            foreach (Sprite sprite in LogoImages)
            {
                touched = false;

                img.sprite = sprite;

                float time = 0;
                while (time <= TransitionTime && !touched)
                {
                    // For example, TransitionTime 1 and time 0.25 give alpha 0.75, so the overlay
                    // clears as the transition proceeds.
                    fadeAlpha = Mathf.Lerp(1f, 0f, time / TransitionTime);
                    time += Time.deltaTime;
                    yield return 0;
                }
                time = 0;
                while (time <= DisplayTime && !touched)
                {
                    time += Time.deltaTime;
                    yield return 0;
                }
                // A skip keeps touched set for the rest of this logo, so this loop is bypassed
                // too, and the next logo starts its fade-in from a full overlay.
                time = 0;
                while (time <= TransitionTime && !touched)
                {
                    fadeAlpha = Mathf.Lerp(0f, 1f, time / TransitionTime);
                    time += Time.deltaTime;
                    yield return 0;
                }
            }
            // Forced opaque again, so the last logo ends hidden even if it was skipped partway
            // through a fade.
            fadeAlpha = 1;
            GameManager.Instance.LogoDisplayEnded();
        }
    }
}
