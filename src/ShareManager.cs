/*
 * Saves a PNG of the current screen to persistentDataPath and, outside the editor, hands the file
 * to Android's share sheet through an ACTION_SEND intent. It has to run as a coroutine, started by
 * startShareScreenshot, because it waits for the frame to finish before reading pixels. At the end
 * it enables a GUITexture on the same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShareManager : MonoBehaviour
{

    public static ShareManager InsShare;

    private bool isProcessing;

    void Awake()
    {
        InsShare = this;

    }

    public IEnumerator ShareScreenshot()
    {
        isProcessing = true;

        /// wait for graphics to render
        yield return new WaitForEndOfFrame();

        /// create the texture
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        // Copies the rendered screen into the texture; Apply then commits the pixels.
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        // The texture can be freed once its PNG bytes are held in the array.
        Destroy(screenTexture);

        // The name has one-second resolution, so two captures within the same second write to the
        // same path.
        string destination = System.IO.Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        System.IO.File.WriteAllBytes(destination, dataToSave);

        if (!Application.isEditor)
        {

            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "image/png");

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            currentActivity.Call("startActivity", intentObject);
        }

        isProcessing = false;
        // Needs a GUITexture on this object, or GetComponent returns null here.
        GetComponent<GUITexture>().enabled = true;
    }

    public void startShareScreenshot()
    {

        StartCoroutine("ShareScreenshot");
    }
}
