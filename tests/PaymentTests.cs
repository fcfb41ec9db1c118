/*
 * Drives the shared scene's payment screens and resource handlers, then checks what they publish
 * on the bus, what the server receives, and what ends up in labels and repositories. The tests run
 * one at a time and share one scene and one server, so each test resets any Paid switch it set
 * before asserting.
 */
using System.Linq;
using System.Web;
using GalsaNia.Core.Resources;
using GalsaNia.Quatatia.Modules.Navigator;
using GalsaNia.Quatatia.Modules.Navigator.Messages;
using GalsaNia.Quatatia.Modules.Notifications;
using GalsaNia.Quatatia.Modules.Notifications.Messages;
using GalsaNia.Quatatia.Payment;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class PaymentTests
{
	private readonly Scene scene = Game.Scene;

	private PaymentItem[] OpenShop()
	{
		// Activating the window wakes its PaymentGUI, which fills Grid from the store catalogue;
		// the items are read back from Grid's children in order.
		scene.Shop.gameObject.SetActive(true);
		return scene.Shop.Grid.Cast<Transform>().Select(child => child.GetComponent<PaymentItem>()).ToArray();
	}

	[Fact]
	public void OkRefreshesTheBalanceAndAnnouncesThePayment()
	{
		// Paid makes the server answer ok to a correctly hashed form; the timer is zeroed so that
		// the asserted 15 shows it was set by this run.
		Game.Server.Paid = true;
		scene.Controller.RefreshNotificationsTimer = 0;
		// The coroutine finishes inside StartCoroutine, so the list is complete when Run returns.
		var events = Game.Run(() => scene.Controller.StartCoroutine(PaymentCommunication.Instance.PaymentRequest(4711, 1, "DE", 1, 3, "diamonds_50", "receipt-1")));
		Game.Server.Paid = false;
		Assert.IsType<PremiumPaymentSucceededMessage>(Assert.Single(events));
		Assert.Equal(15, scene.Controller.RefreshNotificationsTimer);
		// After an ok, the server's last request is the balance refresh, a JSON-RPC post for the
		// same user.
		var refresh = JObject.Parse(Game.Server.LastRequest);
		Assert.Equal("getCompleteParkOfUser", refresh["method"]);
		Assert.Equal(4711, refresh["params"][0]);
	}

	[Fact]
	public void OtherAnswerShowsThePaymentServerError()
	{
		// Paid is false here, so the server refuses and exactly one failure popup is published.
		var events = Game.Run(() => scene.Controller.StartCoroutine(PaymentCommunication.Instance.PaymentRequest(4711, 1, "DE", 1, 3, "diamonds_50", "receipt-1")));
		var data = (StandardNotificationData)Assert.IsType<ShowPopupMessage>(Assert.Single(events)).Config.Data;
		Assert.Equal("Payment failed", data.Title);
		Assert.Equal("OK", Assert.IsType<ShowPopupMessage>(events[0]).Config.Buttons[0].Label);
	}

	[Fact]
	public void ShopListsEachStoreItemFromItsOwnCopyAndClearsOnClose()
	{
		var items = OpenShop();
		Assert.Equal(new[] { "50 Diamonds", "300 Diamonds" }, items.Select(item => item.Headline1.text));
		Assert.Equal(new[] { "0.99 EUR*", "4.99 EUR*" }, items.Select(item => item.Price.text));
		// The template keeps a null Price, which shows that each row was filled on its own copy.
		Assert.Null(scene.Shop.LabelPrefab.GetComponent<PaymentItem>().Price.text);
		Assert.Equal("Buy diamonds", scene.Shop.Headline.text);
		Assert.Equal("* Prices include sales tax", scene.Shop.SalesTax.text);

		var events = Game.Run(scene.Shop.OnClose);
		Assert.False(scene.Shop.gameObject.activeSelf);
		Assert.Empty(scene.Shop.Grid);
		var overlay = Assert.IsType<ToggleOverlayMessage>(Assert.Single(events));
		Assert.False(overlay.Visible);
		Assert.Equal(WindowMode.FullyModal, overlay.Mode);
	}

	[Fact]
	public void UnpaidPurchaseOnlyClosesTheShop()
	{
		var item = OpenShop()[0];
		// The store stays unpaid, so no receipt arrives; only the overlay toggle from closing the
		// shop is published.
		var events = Game.Run(item.OnPurchase);
		Assert.IsType<ToggleOverlayMessage>(Assert.Single(events));
		Assert.Null(scene.Controller.PendingReceipt);
	}

	[Fact]
	public void PaidPurchaseHandsItsReceiptToThePaymentServerOnce()
	{
		string receipt = null;
		// Records the receipt the store hands out, so it can be compared with the form the server
		// receives.
		System.Action<PurchasableItem, string> completed = (item, shopReceipt) => receipt = shopReceipt;
		Unibiller.PurchaseCompleted += completed;
		Unibiller.Paid = true;
		var first = OpenShop()[0];
		// With the store paid, each press completes a purchase with a new receipt; the asserts
		// expect one popup and a last form carrying the receipt recorded last.
		var events = Game.Run(() => {
			first.OnPurchase();
			first.OnPurchase();
		});
		Unibiller.Paid = false;
		Unibiller.PurchaseCompleted -= completed;

		Assert.Single(events.OfType<ShowPopupMessage>());
		var form = HttpUtility.ParseQueryString(Game.Server.LastRequest);
		Assert.Equal(receipt, form["request"]);
		Assert.Equal("diamonds_50", form["packid"]);
		// Null afterwards, although OnPurchaseCompleted had set it during the run.
		Assert.Null(scene.Controller.PendingReceipt);
	}

	[Fact]
	public void InfoShowsItsTextAndRunsTheCallbackOnClose()
	{
		var background = scene.Info.Background.gameObject;
		Assert.False(background.activeSelf);
		var closed = 0;
		scene.Info.Setup("Thank you", "Fine", () => closed++);
		Assert.True(background.activeSelf);
		Assert.Equal("Thank you", scene.Info.TextLabel.text);
		Assert.Equal("Fine", scene.Info.ButtonLabel.text);
		scene.Info.OnClose();
		Assert.Equal(1, closed);
		Assert.False(background.activeSelf);
	}

	[Fact]
	public void SpritesAreStoredUnderTheDefinitionsName()
	{
		var repository = new SpriteArrayRepository();
		var lion = new Sprite();
		var zebra = new Sprite();
		// The non-sprite object in the input is skipped, and the sprites keep their order.
		scene.Controller.StartCoroutine(new SpritesTypeHandler(repository).Handle(new ResourceDefinition { name = "animals" }, new Object[] { lion, new GameObject(), zebra }));
		Assert.Equal(new[] { lion, zebra }, repository.GetSprites("animals"));
	}

	[Fact]
	public void SpritesheetSpritesAreStoredAloneUnderTheirNames()
	{
		var repository = new SpriteArrayRepository();
		var lion = new Sprite { name = "lion" };
		var zebra = new Sprite { name = "zebra" };
		// Keys come from each sprite's own name, not from the definition's, and non-sprite assets
		// are skipped.
		scene.Controller.StartCoroutine(new MultispriteSpritesheetTypeHandler(repository).Handle(new ResourceDefinition { name = "sheet" }, new AssetBundle(lion, new GameObject(), zebra)));
		Assert.Equal(new[] { lion }, repository.GetSprites("lion"));
		Assert.Equal(new[] { zebra }, repository.GetSprites("zebra"));
	}
}
