using UnityEngine;

/// <summary>
/// Shown as a level starts; it closes before the countdown's first tick at 6.1 seconds.
/// </summary>
public class StoryBoard : BaseMenu {

	void HideStoryBoard () {
		Invoke("PopStoryBoard", 6f);
	}

	void PopStoryBoard () {
		Singleton<MenuManager>.Instance.PopMenu();
	}
}
