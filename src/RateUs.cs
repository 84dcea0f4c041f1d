using UnityEngine;

public class RateUs : MonoBehaviour {
	public string pkgName;
	void Start () {
	}
    void Update() {
	}

	void OnClick() {
		// The market scheme opens the Android store page, so pkgName must be the app's package id.
		if (pkgName != null)
			Application.OpenURL("market://details?id=" + pkgName);
	}
}
