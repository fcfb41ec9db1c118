/*
 * Simple modal info box reached through a static Instance. Awake registers the component and hides
 * Background. Setup writes the text and button label, stores an optional callback and shows the
 * box. OnClose runs the stored callback, if there is one, and hides the box again.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using GalsaNia.Quatatia.Modules.Navigator;
using GalsaNia.Quatatia.Modules.Navigator.Messages;
using GalsaNia.Quatatia.Modules.Notifications.Messages;
using GalsaNia.Quatatia.Payment;
using GalsaNia.Core;
using GalsaNia.Core.Service;
using UnityEngine;

public class PaymentInfoGUI : MonoBehaviour
{
	[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
	public Transform Background;
	
	[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
	public UILabel ButtonLabel;
	
	[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
	public UILabel TextLabel;

	public static PaymentInfoGUI Instance{ get; private set; }
	
	private Action callback;

	// Publics
	public void OnClose()
	{
		// The callback is not cleared after it runs; only the next Setup replaces it.
		if(callback != null)
		{
			callback();
		}
		
		this.Background.gameObject.SetActive(false);
	}
	
	public void Setup(string labelText, string buttonText, Action callback = null)
	{
		this.TextLabel.text = labelText;
		this.ButtonLabel.text = buttonText;
		this.callback = callback;
		this.Background.gameObject.SetActive(true);
	}

	private void Awake()
	{
		Instance = this;
		this.Background.gameObject.SetActive(false);
	}
}
