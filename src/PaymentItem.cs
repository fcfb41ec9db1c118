/*
 * One row of the purchase list: Setup binds it to a store item, and OnPurchase buys that item.
 */
using GalsaNia.Quatatia.Payment;
using UnityEngine;
using GalsaNia.Core.Service;
using GalsaNia.Core.Messages;
using GalsaNia.Quatatia.Modules.Notifications.Messages;
using GalsaNia.Quatatia.Modules.Notifications;

public class PaymentItem : MonoBehaviour {

	[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
	public UILabel Headline1;

	[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
	public UILabel Headline2;
	
	[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
	public UILabel Price;
	
	private bool ready;
	
	private PurchasableItem item;
	
	
	void OnEnable()
	{
		// Each enable allows one purchase, and OnPurchase clears the flag after the first call.
		ready = true;
	}
	
	public void OnPurchase()
	{
		if(ready == true)
		{
			PaymentController.Instance.Purchase(this.item.Id);
			ready = false;
		}
		
		// The window closes whether or not a purchase was started.
		PaymentController.Instance.Close();
	}
	
	public void Setup(int listIndex)
	{
		this.item = Unibiller.AllPurchasableItems[listIndex];
		// A fixed suffix is removed from the store title before it is shown.
		this.Headline1.text = this.item.localizedTitle.Replace("(MyFreeZoo Mobile)", string.Empty);
		// Shows two decimals, the currency code and an asterisk, so 4.5 in USD shows as 4.50 USD*.
		// The decimal separator follows the current culture.
		this.Price.text = item.priceInLocalCurrency.ToString("f2") + " " + item.isoCurrencySymbol + "*";
	}
}
