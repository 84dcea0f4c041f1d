using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the menu registered for a game state on top of the open ones, and closes them again.
/// </summary>
public class MenuManager : Singleton<MenuManager> {

	public BaseMenu[] menus;
	public List<BaseMenu> openMenus = new List<BaseMenu>();

	void Start () {
		PushMenu(Singleton<GameManager>.Instance.initialState);
	}

	public void PushMenu (GameManager.GameState state) {
		foreach (BaseMenu menu in menus) {
			if (menu.state == state) {
				BaseMenu opened = (BaseMenu)Instantiate(menu);
				openMenus.Add(opened);
				opened.gameObject.SetActive(true);
				Singleton<GameManager>.Instance.ChangeGameStateTo(state);
			}
		}
	}

	public void PopMenu () {
		BaseMenu top = openMenus[openMenus.Count - 1];
		openMenus.Remove(top);
		Destroy(top.gameObject);
		if (openMenus.Count > 0)
			Singleton<GameManager>.Instance.ChangeGameStateTo(openMenus[openMenus.Count - 1].state);
	}

	/// <summary>
	/// Closes the menus above the state's menu, then opens that menu afresh.
	/// </summary>
	public void PopMenuToState (GameManager.GameState state) {
		while (openMenus[openMenus.Count - 1].state != state)
			PopMenu();
		PopMenu();
		PushMenu(state);
	}
}
