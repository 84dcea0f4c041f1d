/*
 * On OnClick, builds an Android ACTION_SEND intent that carries subject and text as plain text. It
 * wraps the intent in a chooser titled "Want to SHARE?" and starts it from Unity's current
 * activity.
 */
using UnityEngine;

public class Share : MonoBehaviour {
	public string subject;
	public string text;

	void OnClick() {
		Debug.Log("Native Share Called");
		// This class object only reads the intent constants and calls the static createChooser.
		// The message itself is built on intentObject.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");

		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		// The subject goes under both EXTRA_SUBJECT and EXTRA_TITLE.
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text);
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject activity = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Want to SHARE?");

		currentActivity.Call("startActivity", activity);
	}
}
