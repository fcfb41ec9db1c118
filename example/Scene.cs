// What the game's scene holds, built as Unity loads it: every object first, then the scene is
// activated, which wakes them. The item prefab stays outside the scene.
using GalsaNia.Quatatia.Payment;
using UnityEngine;

public class Scene
{
	public readonly PaymentController Controller;
	public readonly PaymentGUI Shop;
	public readonly PaymentInfoGUI Info;

	public Scene(int userId)
	{
		var scene = Child("Scene", null);
		// The scene stays inactive until every object and field is set, so no Awake runs against
		// fields that are still empty.
		scene.SetActive(false);
		var prefabs = Child("Prefabs", null);
		// Prefabs is never activated, so the item template under it never runs Awake.
		prefabs.SetActive(false);

		// GameStart is the scene's first child, so its Awake registers the services before the
		// payment objects wake.
		Child("GameStart", scene).AddComponent<GameStart>().UserId = userId;

		var payment = Child("Payment", scene);
		payment.AddComponent<PaymentCommunication>();
		Controller = payment.AddComponent<PaymentController>();
		// These fields are set while the scene is inactive, so they are in place before the
		// controller's Awake.
		Controller.UserId = userId;
		Controller.GameId = 1;
		Controller.Country = "DE";
		Controller.Server = 1;
		Controller.PayArtId = 3;

		var window = Child("PaymentWindow", scene);
		// The window starts inactive, so PaymentGUI does not wake with the scene; it wakes on
		// first opening.
		window.SetActive(false);
		Controller.PaymentWindow = window;
		Shop = window.AddComponent<PaymentGUI>();
		Shop.Grid = Child("Grid", window).transform;
		Shop.Grid.gameObject.AddComponent<UIGrid>();
		Shop.Headline = Label("Headline", window);
		Shop.SalesTax = Label("SalesTax", window);
		Shop.Description = Label("Description", window);

		var item = Child("PaymentItem", prefabs).AddComponent<PaymentItem>();
		item.Headline1 = Label("Headline1", item.gameObject);
		item.Headline2 = Label("Headline2", item.gameObject);
		item.Price = Label("Price", item.gameObject);
		Shop.LabelPrefab = item.transform;

		Info = Child("PaymentInfo", scene).AddComponent<PaymentInfoGUI>();
		Info.Background = Child("Background", Info.gameObject).transform;
		Info.TextLabel = Label("Text", Info.Background.gameObject);
		Info.ButtonLabel = Label("Button", Info.Background.gameObject);

		scene.SetActive(true);
	}

	private static GameObject Child(string name, GameObject parent)
	{
		var child = new GameObject(name);
		if (parent != null) {
			child.transform.parent = parent.transform;
		}
		return child;
	}

	private static UILabel Label(string name, GameObject parent)
	{
		return Child(name, parent).AddComponent<UILabel>();
	}
}
