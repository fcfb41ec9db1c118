/*
 * Holds the purchase settings and the shop window, and starts store purchases. When the store
 * reports a purchase complete, it keeps the receipt and runs the payment request coroutine with
 * these settings and the item id.
 */
using GalsaNia.Quatatia.Services;
using UnityEngine;

namespace GalsaNia.Quatatia.Payment
{
	public class PaymentController : MonoBehaviour
	{
		public GameObject PaymentWindow;
		public int UserId;
		public int GameId;
		public string Country;
		public int Server;
		public int PayArtId;
		public bool DebugMode;

		public static PaymentController Instance { get; private set; }

		public float RefreshNotificationsTimer { get; set; }

		public string PendingReceipt { get; private set; }

		public string GetText(string key)
		{
			return Loca.Get(key);
		}

		public void Purchase(string id)
		{
			// Completion arrives only through PurchaseCompleted, which Awake subscribes to.
			Unibiller.InitiatePurchase(id);
		}

		public void Close()
		{
			PaymentWindow.SetActive(false);
		}

		public void DeletePenting()
		{
			PendingReceipt = null;
		}

		private void Awake()
		{
			// The most recently woken controller becomes Instance, and each Awake adds one more
			// PurchaseCompleted subscription.
			Instance = this;
			Unibiller.PurchaseCompleted += OnPurchaseCompleted;
		}

		private void OnPurchaseCompleted(PurchasableItem item, string receipt)
		{
			PendingReceipt = receipt;
			StartCoroutine(PaymentCommunication.Instance.PaymentRequest(UserId, GameId, Country, Server, PayArtId, item.Id, receipt));
		}
	}
}
