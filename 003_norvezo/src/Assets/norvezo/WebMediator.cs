/*
 * Bridges Unity C# code to methods on the running Android activity through Unity's JNI helpers.
 * Most calls fetch the UnityPlayer class, read its static currentActivity, invoke a Java method by
 * name (sometimes with string arguments or a bool result), then dispose the activity reference.
 * Install creates one persistent GameObject carrying this component, guarded by the static
 * instance field, which no other member reads. Some methods first check Application.platform and
 * do nothing, log, or return false elsewhere; others call Java with no check. Off Android,
 * ShowVideo and LoadVideo send messages straight to a scene object named NorvezoManager instead.
 */
using UnityEngine;

[System.Serializable]
public class WebMediator : MonoBehaviour
{
    /// <summary>
    /// Null until Install runs; once set, later Install calls skip creation, so at most one
    /// WebMediator object is made this way.
    /// </summary>
    [System.NonSerialized]
    private static WebMediator instance;

    public static void Install()
    {
        if (instance == null) {
            GameObject gameObject = new GameObject("WebMediator");
            // Keeps the object alive across scene loads, so the component is not destroyed when
            // scenes change.
            DontDestroyOnLoad(gameObject);
            instance = gameObject.AddComponent<WebMediator>();
            // InstallPlatform has an empty body, so this step currently adds no setup.
            InstallPlatform();
        }
    }

    public static void Show()
    {
        // Show and Hide delegate to private helpers that reach the Java side without a platform
        // check.
        ShowAdSelf();
    }

    public static void Hide()
    {
        RemoveAdSelf();
    }


    static void InstallPlatform()
    {

    }

    static void ShowAdSelf()
    {

        // The activity is obtained fresh on every call rather than cached, and jo.Call invokes a
        // no-argument Java method matched by the string name.
        AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");

        jo.Call("dispSelfAds");

        jo.Dispose ();
    }

    static void RemoveAdSelf()
    {
        AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");

        jo.Call("removeSelfAds");

        jo.Dispose ();
    }

    /// <summary>
    /// ShowLeaderBoard and UpdateScore have empty bodies; the score argument is ignored.
    /// </summary>
    public static void ShowLeaderBoard()
    {
    }

    public static void UpdateScore(int score)
    {

    }

    public static void ShowAppC()
    {


		AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");

		jo.Call ("showAppC");

		jo.Dispose ();

    }

    public static void PreloadNendWeb()
    {
        // On any non-Android platform this method returns without doing anything.
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");

            jo.Call("preloadNendWebView");

            jo.Dispose ();
        }
    }

    public static void ShowNendWeb()
    {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");

            jo.Call("dispNendWebView");

            jo.Dispose ();

        }
    }


    public static void RemoveNendWeb()
    {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");

            jo.Call("removeNendWebView");

            jo.Dispose ();

        }
    }

    public static void DoTweet(string tweet, string path)
    {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");
            // Both strings are passed as Java arguments in this order, so the Java method must
            // accept two strings.
            jo.Call("doTweet", tweet, path);
            jo.Dispose ();

        }
        else {
            // Off Android the tweet is not sent; only this log line is written.
            Debug.Log("WebMediator.DoTweet(): not Android.");
        }
    }

    public static void Quit()
    {
            // Quit, ShowWeb2 and RemoveWeb2 have no platform check, unlike the guarded methods
            // around them.
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");
            jo.Call("quit");
            jo.Dispose ();
    }

    public static void ShowWeb2()
    {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");
            jo.Call("dispWebView2");
            jo.Dispose ();
    }

    public static void RemoveWeb2()
    {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");
            jo.Call("removeWebView2");
            jo.Dispose ();
    }

    public static bool ChkAmazon()
    {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");
            // The Java boolean is copied into bf before the reference is disposed, so disposal
            // does not affect the returned value.
            bool bf = jo.Call<bool>("chkAmazon");
            jo.Dispose ();
            return bf;
        }
        else {
            Debug.Log("WebMediator: not Android.");
            // Every non-Android platform reports false.
            return false;
        }
    }

    public static void SaveGallery(string path)
    {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");
            // Path goes to Java as a single string argument; nothing happens off Android.
            jo.Call("doSaveGallery", path);
            jo.Dispose ();
        }

    }

    public static void ShowInterstitial()
    {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");
            jo.Call("showInterstitial");
            jo.Dispose ();
        }
    }

    public static void LoadInterstitial()
    {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");
            jo.Call("loadInterstitial");
            jo.Dispose ();
        }

    }

    public static void ShowVideo()
    {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");
            jo.Call("showVideo");
            jo.Dispose ();
        }
        else {
            // Needs an active GameObject named NorvezoManager; SendMessage calls rvAdPlayed on its
            // components directly, bypassing Java.
            GameObject gameObject = GameObject.Find("NorvezoManager");
            gameObject.SendMessage("rvAdPlayed");
        }
    }

    public static void LoadVideo()
    {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = up.GetStatic<AndroidJavaObject> ("currentActivity");
            jo.Call("loadVideo");
            jo.Dispose ();
        }
        else {
            // Same lookup as ShowVideo, but reports rvAdLoaded instead.
            GameObject gameObject = GameObject.Find("NorvezoManager");
            gameObject.SendMessage("rvAdLoaded");
        }

    }




    /// <summary>
    /// Main has an empty body, so nothing runs through it.
    /// </summary>
    void Main()
    {

    }
}
