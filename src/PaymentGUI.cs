/*
 * Builds the purchase list each time the payment window is enabled and tears it down when the
 * window is disabled. OnEnable destroys any rows left from before, creates one LabelPrefab copy
 * under Grid for each entry in Unibiller.AllPurchasableItems and gives each copy its index. It
 * then fills the headline, sales tax and description texts through PaymentController. OnDisable
 * removes the rows and publishes a message that turns the fully modal overlay off.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using GalsaNia.Core;
using GalsaNia.Core.Service;
using GalsaNia.Quatatia.Modules.Navigator;
using GalsaNia.Quatatia.Modules.Navigator.Messages;
using GalsaNia.Quatatia.Modules.Notifications.Messages;
using GalsaNia.Quatatia.Payment;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class PaymentGUI : MonoBehaviour
{
	/// <summary>
	/// The grid
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
	public Transform Grid;

	/// <summary>
	/// The headline
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
	public UILabel Headline;

	/// <summary>
	/// The label prefab
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
	public Transform LabelPrefab;

	/// <summary>
	/// The sales tax
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
	public UILabel SalesTax;
	
	/// <summary>
	/// Holds the rows created by OnEnable so they can be destroyed on the next enable or disable.
	/// </summary>
	private List<Transform> content;
	
	public UILabel Description;

	// Publics
	/// <summary>
	/// Called when [close].
	/// </summary>
	public void OnClose()
	{
		PaymentController.Instance.Close();
	}
	
	// Privates

	/// <summary>
	/// Called when [enable].
	/// </summary>
	private void OnEnable()
	{
		// Created lazily here. OnDisable uses the list without a null check and depends on
		// OnEnable having run first, which Unity does before any OnDisable.
		if (content == null)
		{
			content = new List<Transform>();
		}
		
		for (int i = 0; i < content.Count; i++)
		{
			Destroy(content[i].gameObject);
		}
		
		content.Clear();
		
		for (int i = 0; i < Unibiller.AllPurchasableItems.Length; i++)
		{
			Transform childGo = Instantiate(this.LabelPrefab) as Transform;
			// Setting parent keeps the world scale, so localScale is reset to 1 afterwards to show
			// the prefab at its own size under Grid.
			childGo.parent = this.Grid;
			content.Add(childGo);
			childGo.localScale = new Vector3(1f, 1f, 1f);
			// The row index is the item's index; for example, the third row shows
			// AllPurchasableItems[2].
			childGo.GetComponent<PaymentItem>().Setup(i);
		}
		
		// Asks UIGrid to lay out the rows again after the set has changed.
		this.Grid.GetComponent<UIGrid>().repositionNow = true;
		this.Headline.text = PaymentController.Instance.GetText("payment_header");
		this.SalesTax.text = PaymentController.Instance.GetText("payment_salesTax");
		this.Description.text = PaymentController.Instance.GetText("payment_popup_description");
		this.Headline.SetDirty();
		this.SalesTax.SetDirty();
		this.Description.SetDirty();
	}
	
	
	
	void OnDisable()
	{
		for (int i = 0; i < content.Count; i++)
		{
			Destroy(content[i].gameObject);
		}
		
		content.Clear();
		
		this.Grid.GetComponent<UIGrid>().repositionNow = true;
		// Turns the fully modal overlay off when the window closes.
		ServiceLocator.Instance.GetService<IMessageBus>().Publish(new ToggleOverlayMessage(this, false, WindowMode.FullyModal));
	}
}
