using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// purchaseProduct and checkIfUserHasProduct fetch StoreHandler from this same GameObject.
/// </summary>
[RequireComponent(typeof(StoreHandler))]
public class InAppStore : MonoBehaviour {

	public Product[] products;

	private int selectedProductIndex;
	
	public int pelvoroProductIndex;

	// Use this for initialization
	void Start()
	{
		
	}

	/// <summary>
	/// Returns the position of the purchase's productId in products, or -1 if none matches. The
	/// switch cases below depend on this array order.
	/// </summary>
	private int productIndexOf(Purchase purchase)
	{
		for (int i = 0; i < products.Length; i++)
		{
			if (products[i].productId == purchase.productId)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// Case numbers follow the products order: 0 full life, 1 all stages, 2 to 4 ammunition, 5
	/// everything. Any index without a case, including -1, throws before the labels update.
	/// </summary>
	public void purchasedSuccessful(Purchase purchase)
	{
		switch(productIndexOf(purchase))
		{
		case 0:
			PlayerPrefs.SetString("FullLife","True");
			break;
		case 1:
			PlayerPrefs.SetString("OpenAllStages","True");
			break;
		case 2:
			// Ammunition is added to the saved total. A missing key reads as 0, so a first
			// purchase stores 5000.
			PlayerPrefs.SetInt("Bullets",5000+PlayerPrefs.GetInt("Bullets"));
			break;
		case 3:
			PlayerPrefs.SetInt("Rockets",2000+PlayerPrefs.GetInt("Rockets"));
			break;
		case 4:
			PlayerPrefs.SetInt("Missiles",2000+PlayerPrefs.GetInt("Missiles"));	
			PlayerPrefs.SetInt("JoyMissiles",2000+PlayerPrefs.GetInt("JoyMissiles"));				
			break;
		case 5:
			PlayerPrefs.SetString("FullOption","True");
			PlayerPrefs.SetString("FullLife","True");
			PlayerPrefs.SetString("OpenAllStages","True");
			PlayerPrefs.SetInt("Bullets",99999+PlayerPrefs.GetInt("Bullets"));
			PlayerPrefs.SetInt("Rockets",99999+PlayerPrefs.GetInt("Rockets"));
			PlayerPrefs.SetInt("Missiles",99999+PlayerPrefs.GetInt("Missiles"));	
			PlayerPrefs.SetInt("JoyMissiles",99999+PlayerPrefs.GetInt("JoyMissiles"));	
			break;
		default:
			throw new UnassignedReferenceException("you forgot to give user the product after purchase. product: " + purchase.productId);
		}
		
		GameObject.Find("txtbullet").GetComponent<Text>().text= PlayerPrefs.GetInt("Bullets").ToString();
		GameObject.Find("textrocket").GetComponent<Text>().text= PlayerPrefs.GetInt("Rockets").ToString();
		// The missile label shows Missiles and JoyMissiles combined.
		GameObject.Find("textmissile").GetComponent<Text>().text= (PlayerPrefs.GetInt("Missiles") + PlayerPrefs.GetInt("JoyMissiles")).ToString();
		GameObject.Find("NoteTxt").GetComponent<Text>().text= ".ﻢﯾﺮﮑﺸﺘﻣ ﺎﻤﺷ ﺖﯾﺎﻤﺣ ﺯﺍ .ﺪﺷ ﻡﺎﺠﻧﺍ ﺖﯿﻘﻓﻮﻣ ﺎﺑ ﺪﯾﺮﺧ";
	}

	/// <summary>
	/// Error codes are only matched here; no case changes any saved state.
	/// </summary>
	public void purchasedFailed(int errorCode, string info)
	{
		switch(errorCode)
		{
		case(1):
			// Billing Response Code: USER_CANCELED
		case(2):
			// Billing Response Code: SERVICE_UNAVAILABLE
		case(4):
			// Billing Response Code: ITEM_UNAVAILABLE
		case(5):
			// Billing Response Code: DEVELOPER_ERROR
			break;
		case(6):
			// Billing Response Code: ERROR
			break;
		case(7):
			// Billing Response Code: ITEM_ALREADY_OWNED
			break;
		case(8):
			// Billing Response Code: ITEM_NOT_OWNED
			break;
		case(12):
			// Billing Response Code: INVALID_PRODUCT_ID
		case(13):
			// Billing Response Code: INCORRECT_SIGNATURE
		case(14):
			// Billing Response Code: FAILED_SIGNATURE_FORMAT
			break;
		case(15):
			// Billing Response Code: VERIFICATION_NO_INTERNET
			break;
		case(16):
			// Billing Response Code: VERIFICATION_OTHER_ERROR
			break;
		case(17):
			// Billing Response Code: NOT_INITIALIZED
			break;
		}
	}

	public void userHasThisProduct(Purchase purchase) // this method is only called when the user is checking inventory.(use) CheckInventory(string productId) method to check inventory.
	{
		// Only indices 0, 1 and 5 are restored. Any other index throws.
		switch(productIndexOf(purchase))
		{
		case 0:
			PlayerPrefs.SetString("FullLife","True");
			break;
		case 1:
			PlayerPrefs.SetString("OpenAllStages","True");
			break;
		case 5:
			PlayerPrefs.SetString("FullOption","True");
			PlayerPrefs.SetString("FullLife","True");
			PlayerPrefs.SetString("OpenAllStages","True");
			break;
		default:
			throw new UnassignedReferenceException("you forgot to give user the product after purchase. product: " + purchase.productId);
		}
	}

	public void failToGetUserInventory(int errorCode, string info)
	{
		switch(errorCode)
		{
		case(3):
			// Billing Response Code: BILLING_UNAVAILABLE
		case(10):
			// Billing Response Code: FEATURE_NOT_SUPPORTED
			break;
		case(9):
			// Billing Response Code: SERVICE_DISCONNECTED
			break;
		case(11):
			// Billing Response Code: USER_NOT_SIGNED_IN
			break;
		case(12):
			// Billing Response Code: INVALID_PRODUCT_ID
		case(13):
			// Billing Response Code: INCORRECT_SIGNATURE
		case(14):
			// Billing Response Code: FAILED_SIGNATURE_FORMAT
			break;
		case(15):
			// Billing Response Code: VERIFICATION_NO_INTERNET
			break;
		case(16):
			// Billing Response Code: VERIFICATION_OTHER_ERROR
			break;
		case(17):
			// Billing Response Code: NOT_INITIALIZED
			break;
		}
	}

	/// <summary>
	/// Stores the index that SajadpurchaseProduct buys and shows the note for it.
	/// </summary>
	public void PelvoroChangeProductIndex(int productindex)
	{
		pelvoroProductIndex = productindex;
		GameObject.Find("NoteTxt").GetComponent<StringArray>().ChangeNote(productindex);
	}

	public void SajadpurchaseProduct()
	{
		purchaseProduct(pelvoroProductIndex);
	}

	/// <summary>
	/// productIndex must be within products. A type that is neither Consumable nor NonConsumable
	/// starts no purchase.
	/// </summary>
	public void purchaseProduct(int productIndex)
	{
		selectedProductIndex = productIndex;
		Product product = products[productIndex];
		if(product.type == Product.ProductType.Consumable)
		{
			GetComponent<StoreHandler>().BuyAndConsume(product.productId); // call BuyAndConsume if this is a Consumable product.
		}
		else if(product.type == Product.ProductType.NonConsumable)
		{
			GetComponent<StoreHandler>().BuyProduct(product.productId); // call BuyProduct if this is a NonConsumable product.
		}
	}

	/// <summary>
	/// productIndex must be within products.
	/// </summary>
	public void checkIfUserHasProduct(int productIndex)
	{
		selectedProductIndex = productIndex;
		GetComponent<StoreHandler>().CheckInventory(products[productIndex].productId);
	}
}
