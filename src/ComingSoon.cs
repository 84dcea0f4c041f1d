/*
 * Reverses this popup's scale tween, then pops the menu one second later.
 */
using UnityEngine;

public class ComingSoon : BaseMenu {

	public void ComingSoonPopUpBtnCallBack()
	{
		transform.GetComponent<TweenScale>().PlayReverse();
		Invoke("HidePopUp",1f);
	}
	
	private void HidePopUp()
	{
		Singleton<MenuManager>.Instance.PopMenu();
	}
}
