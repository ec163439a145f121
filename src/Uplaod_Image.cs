/*
 * Opens an Android content picker for JPEG images when its button is clicked, using JNI calls
 * through Unity's Android Java bridge.
 */
using UnityEngine;

public class Uplaod_Image : MonoBehaviour
{
    public string Path = string.Empty;

    public void OnButtonClick()
    {
        OpenAndroidGallery();
    }
    /// <summary>
    /// Opens the android gallery.
    /// </summary>
    public void OpenAndroidGallery()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // setAction, putExtra and setType return the intent itself, so they are called with an
        // AndroidJavaObject return type and the result is ignored.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_GET_CONTENT"));
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", Path);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
