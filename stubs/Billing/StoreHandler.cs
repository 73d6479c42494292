// Stand-in for the billing plug-in, an outside in-app purchase library that cannot be had here. It
// answers unpaid: every purchase fails and every inventory check fails, on the InAppStore beside it.
// Nothing here can answer paid; only a test's own call to InAppStore.purchasedSuccessful or
// userHasThisProduct grants a product.
using UnityEngine;

public class StoreHandler : MonoBehaviour
{
	const int SERVICE_UNAVAILABLE = 2;
	const int BILLING_UNAVAILABLE = 3;

	public void BuyAndConsume(string productId)
	{
		GetComponent<InAppStore>().purchasedFailed(SERVICE_UNAVAILABLE, productId);
	}

	public void BuyProduct(string productId)
	{
		GetComponent<InAppStore>().purchasedFailed(SERVICE_UNAVAILABLE, productId);
	}

	public void CheckInventory(string productId)
	{
		GetComponent<InAppStore>().failToGetUserInventory(BILLING_UNAVAILABLE, productId);
	}
}

[System.Serializable]
public class Product
{
	public enum ProductType { Consumable, NonConsumable }
	public string productId;
	public ProductType type;
}

public class Purchase
{
	public string productId;
}
