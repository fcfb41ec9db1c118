/*
 * Sends a store purchase receipt to the payment server and reacts to its answer. PaymentRequest is
 * a Unity coroutine: it makes a random 16-character receipt id, signs the user, game, country,
 * server, pay type, package and receipt id with an MD5 hash, posts them as a form and waits for
 * the reply. A reply that arrives without a transport error goes to PaymentCallback.
 * PaymentCallback clears the pending purchase and then either refreshes the balance and announces
 * success, or shows an error popup. Awake stores the component in the static Instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GalsaNia.Core;
using GalsaNia.Core.Service;
using GalsaNia.Quatatia.Payment;
using GalsaNia.Quatatia.Helper;
using GalsaNia.Quatatia.Modules.Notifications.Messages;
using GalsaNia.Core.Messages;
using GalsaNia.Quatatia.Modules.Notifications;
using GalsaNia.Quatatia.Services;
using GalsaNia.Core.Utils;
using UnityEngine;
using Logger = GalsaNia.Core.Utils.Logger;

public class PaymentCommunication : MonoBehaviour {

	private const string SecretKey = "<SECRET_KEY>";
	
	public static PaymentCommunication Instance { get; private set; }
	
	/// <summary>
	/// Read from the PAYMENT_URL environment variable on every access, with a built-in fallback
	/// address.
	/// </summary>
	private string PaymentUrl {
		get { return System.Environment.GetEnvironmentVariable("PAYMENT_URL") ?? "https://payments.example/mobile/mobilepay.php"; }
	}

	public IEnumerator PaymentRequest(int userId, int gameId, string country, int server, int payArtId, string packageId, string shopReceipt)
	{
		Debug.LogWarning("Payment Debug Mode: " + PaymentController.Instance.DebugMode);

		string receiptId = StringUtils.GetRandomString(16);
		
		// The fields are joined in this exact order after a fixed prefix, so reordering them or
		// adding a field changes the hash.
		string hashBase = "<PAYMENT_HASH_SECRET>" + userId + gameId + country + server + payArtId + packageId + receiptId;      
		System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] hashArray = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(hashBase));
		// The sixteen MD5 bytes become 32 lowercase hex characters once the dashes that
		// BitConverter inserts are removed; for example, 1A-2B becomes 1a2b.
		string hash = System.BitConverter.ToString(hashArray).Replace("-", string.Empty).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField("user", userId);
		form.AddField("game", gameId);
		form.AddField("land", country);
		form.AddField("server", server);
		form.AddField("payart", payArtId);
		form.AddField("packid", packageId);
		form.AddField("hash", hash);
		form.AddField("request", shopReceipt);
		form.AddField("receipt_id", receiptId);
		
		WWW www = new WWW(PaymentUrl, form);
		// Yielding the WWW suspends the coroutine until the request finishes, so this method has
		// to be run through StartCoroutine.
		yield return www;
		
		Debug.Log(www.url + " | " + Encoding.UTF8.GetString(form.data));
		
		// On a transport error the callback does not run, so the pending purchase is not cleared
		// and no popup appears. The error is logged only in debug mode.
		if(www.error != null)
		{
			if(PaymentController.Instance.DebugMode == true) 
			{
				Debug.Log(www.error);
			}
		}
		else
		{
			PaymentCallback(www.text);
		}
	}
	
	void PaymentCallback(string response)
	{
		if (PaymentController.Instance.DebugMode)
			Logger.Log ("Payment: " + response);

		// Runs before the response is checked, so the pending state is cleared for both success
		// and failure replies.
		PaymentController.Instance.DeletePenting();
		


		// Only the exact text ok counts as success; any other body, including ok with surrounding
		// whitespace, shows the error popup.
		if(response == "ok") 
		{
			ServiceLocator.Instance.GetService<IPaymentManager>().RefreshBalance();
			ServiceLocator.Instance.GetService<IMessageBus>().Publish(new PremiumPaymentSucceededMessage(this));

			PaymentController.Instance.RefreshNotificationsTimer = 15;
		}
		else
		{
			ServiceLocator.Instance.GetService<IMessageBus>().Publish(
				new ShowPopupMessage(this, new NotificationConfig(typeof(StandardNotification), 
				new NotificationButton[]{ new NotificationButton(Loca.Get("alert_button_ok")) }, 
				new StandardNotificationData() { 
					Title = Loca.Get("payment_headline_error_paymentserver"), 
					Content = Loca.Get("payment_content_paymentserver"), 
					Icon = "error" } )));
		}
	}
	
	void Awake()
	{
		// Whichever instance wakes last becomes the static Instance.
		Instance = this;
	}
}
