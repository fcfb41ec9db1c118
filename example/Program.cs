// Plays Unity's part: starts the stand-in server, loads the scene, opens the shop and presses its first item.
using System;
using System.Linq;
using GalsaNia.Core.Messages;
using GalsaNia.Core.Service;
using UnityEngine;

using (var server = new StandInServer())
{
	Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
	Environment.SetEnvironmentVariable("PAYMENT_URL", server.Url);
	var scene = new Scene(4711);
	// This lookup only works after the Scene constructor, because GameStart's Awake is what
	// registers the bus.
	ServiceLocator.Instance.GetService<IMessageBus>().Subscribe<Message>(message => Console.WriteLine("Published: " + message.GetType().Name));

	Console.WriteLine("Opening the shop");
	scene.Shop.gameObject.SetActive(true);
	Console.WriteLine(scene.Shop.Headline.text + " | " + scene.Shop.Description.text + " | " + scene.Shop.SalesTax.text);
	var items = scene.Shop.Grid.Cast<Transform>().Select(child => child.GetComponent<PaymentItem>()).ToList();
	foreach (var item in items) {
		Console.WriteLine("  " + item.Headline1.text + ": " + item.Price.text);
	}

	Console.WriteLine("Pressing " + items[0].Headline1.text);
	items[0].OnPurchase();
	Console.WriteLine("The store answered unpaid: " + (scene.Controller.PendingReceipt == null ? "no receipt pending" : "receipt " + scene.Controller.PendingReceipt) + ", shop " + (scene.Shop.gameObject.activeSelf ? "open" : "closed"));
}
