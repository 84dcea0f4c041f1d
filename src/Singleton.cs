using UnityEngine;

/// <summary>
/// Gives the live instance of T in the scene; after the last one is destroyed on quitting, none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;
	protected static bool applicationIsQuitting = false;

	public static T Instance {
		get {
			if (applicationIsQuitting)
				return null;
			if (instance == null)
				instance = (T)FindObjectOfType(typeof(T));
			return instance;
		}
	}
}
