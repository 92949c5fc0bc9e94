using UnityEngine;

public class CoinShop_inapp : MonoBehaviour {
	/// <summary>
	/// Chosen per button; the enum comments give each item's price.
	/// </summary>
	public ItemType curType;

	void OnClick(){

	}

	public enum ItemType{
			Consum_no1,		 //인앱결제 3,000원.
			Consum_no2,        //		   6,000원.
			Consum_no3,        //		   30,000원.
			Consum_no4,		   //			 45,000원.
			NonConsum_no1      //인앱 결제. 100,000원.
	}
}
