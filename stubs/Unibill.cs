// Stand-in for the Unibill store: its catalogue, and purchases that answer unpaid. Only a test's
// own call sets Paid; then a purchase completes with a receipt.
using System;
using System.Linq;

public class PurchasableItem
{
	public string Id;
	public string localizedTitle;
	public decimal priceInLocalCurrency;
	public string isoCurrencySymbol;
}

public static class Unibiller
{
	public static bool Paid;

	public static PurchasableItem[] AllPurchasableItems =
	{
		new PurchasableItem { Id = "diamonds_50", localizedTitle = "50 Diamonds", priceInLocalCurrency = 0.99m, isoCurrencySymbol = "EUR" },
		new PurchasableItem { Id = "diamonds_300", localizedTitle = "300 Diamonds", priceInLocalCurrency = 4.99m, isoCurrencySymbol = "EUR" },
	};

	public static event Action<PurchasableItem, string> PurchaseCompleted;

	public static void InitiatePurchase(string id)
	{
		if (Paid)
			PurchaseCompleted?.Invoke(AllPurchasableItems.First(item => item.Id == id), "receipt-" + Guid.NewGuid());
	}
}
