/*
 * On Android, asks the ads library's AdSize class for the smart banner height in pixels and draws
 * the result as an on-screen label, logging numbered steps along the way.
 */
using UnityEngine;

namespace naichilab
{
    public class JavaTest : MonoBehaviour
    {
        
        /// <summary>
        /// The field holds -1 before Start and -5 during Start until the Java calls finish, then
        /// the pixel height, so the label shows how far the query got.
        /// </summary>
        private int size = -1;

        void Start()
        {
            this.size = -5;

            Debug.Log("1");
            using (AndroidJavaClass ad_sizeClass = new AndroidJavaClass("com.google.android.gms.ads.AdSize"))
            {
                Debug.Log("2");
                //ここからAndroidJavaClassを使って基本の画面情報を取得。
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    Debug.Log("3");
                    AndroidJavaObject oj_Context = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity").Call<AndroidJavaObject>("getApplicationContext");
                    Debug.Log("4");
                    AndroidJavaObject oj_AdSize = ad_sizeClass.GetStatic<AndroidJavaObject>("SMART_BANNER");
                    Debug.Log("5");
                    // The height is measured against a context, which is why the application
                    // context is fetched first.
                    int min = oj_AdSize.Call<int>("getHeightInPixels", oj_Context);
                    Debug.Log("6");
                    Debug.Log(min);
                    Debug.Log("7");

                    this.size = min;
                    Debug.Log("8");
                }
            }
        }

        void OnGUI()
        {
            // Drawn on every GUI pass in a fixed rectangle 10 pixels from the left and 300 from
            // the top.
            GUI.Label(new Rect(10, 300, 100, 30), this.size.ToString());
        }
    }
}
