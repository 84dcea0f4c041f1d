/*
 * Holds one item's id, display name, image name, coin price and two flags; the six-argument
 * constructor fills them all, and the empty one leaves them at defaults.
 */
using UnityEngine;

public class BaseItem : MonoBehaviour {

	public string id;
	public new string name;
	public string imageName;
	public bool isCurrencyPoint;
	public bool isExperiencePoint;
	public int coin_price;

	public BaseItem() {
	}

	public BaseItem(string id, string name, string imageName, bool isCurrencyPoint, bool isExperiencePoint, int coin_price) {
		this.id = id;
		this.name = name;
		this.imageName = imageName;
		this.isCurrencyPoint = isCurrencyPoint;
		this.isExperiencePoint = isExperiencePoint;
		this.coin_price = coin_price;
	}
}
