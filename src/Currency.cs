/*
 * Carries one item's id, name, image, price and flags, and drives its price label and coin icon: a
 * priced item shows its coin price with the icon, while an unpriced one hides both.
 */
using UnityEngine;

public class Currency :BaseItem
{
	public Vector3 position;
	public UILabel label_price;
	public GameObject coin_icon;

    public Currency()
    {
    }
	public Currency(string id, string name, string imageName,bool isCurrencyPoint,bool isExperiencePoint,int coin_price):base(id,name,imageName,isCurrencyPoint,isExperiencePoint,coin_price)
	{

	}
	void Start()
	{

	}
	/// <summary>
	/// Copies the data fields and position into the target, but not the label_price or coin_icon
	/// references.
	/// </summary>
	public void makeClone(ref Currency cloneObject)
	{
		cloneObject.id = id;
		cloneObject.name = name;
		cloneObject.imageName = imageName;
		
		cloneObject.isCurrencyPoint = isCurrencyPoint;
		cloneObject.isExperiencePoint = isExperiencePoint;
		cloneObject.coin_price = coin_price;
		cloneObject.position = position;
	}
	
	
	public void applyUIChanges()
	{
		if(isCurrencyPoint)
		{			
			label_price.text = coin_price + string.Empty;
			coin_icon.SetActive(true);		
		}
		
		else
		{	
			label_price.gameObject.SetActive(false);					
			coin_icon.SetActive(false);			
		}		
	}
	
	public void SaveData()
	{
		// Stores True under the name and image name joined by an underscore, then writes prefs to
		// disk at once.
		PlayerPrefs.SetString(name+"_"+imageName,"True");
		PlayerPrefs.Save();
	}
}
