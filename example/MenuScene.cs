// The host's part: builds the menu scene that the menu scripts expect, as the engine would load it.
using UnityEngine;

public static class MenuScene {
	/// <summary>
	/// Build sets this before making anything. Make parents every object that has a null parent to
	/// it, so Make must not run before Build has set it.
	/// </summary>
	static Transform root;

	/// <summary>Builds the scene inactive, then wakes it all at once, as a scene load does.</summary>
	public static GameObject Build() {
		GameObject scene = new GameObject("MenuScene");
		// The scene stays inactive while it is built, so the scripts added below do not wake until
		// their fields (switcher screens, weapon arrays, the store's weapon) are filled in further
		// down.
		scene.SetActive(false);
		root = scene.transform;
		// Click finds this camera by its HUDCamera tag. It is orthographic and sits at z = -10, in
		// front of the buttons, which all sit at z = 0.
		Camera hud = Make("HUDCamera", null, 0, 0).AddComponent<Camera>();
		hud.orthographic = true;
		hud.gameObject.tag = "HUDCamera";
		hud.transform.position = new Vector3(0, 0, -10);
		Make("text_total_cash", null, 0, 0).AddComponent<TextMesh>();
		Make("text_total_rank", null, 0, 0).AddComponent<TextMesh>();

		SceneSwitcher switcher = Make("SceneSwitcher", null, 0, 0).AddComponent<SceneSwitcher>();
		switcher.LoadingBackground = Make("LoadingBackground", null, 0, 0);
		switcher.MainMenuScene = Make("MainMenuGUI", null, 0, 0);
		switcher.LevelSelectionScene = Make("LevelSelectionGUI", null, 0, 0);
		switcher.WeaponSelectionScene = Make("WeaponSelectionGUI", null, 0, 0);
		switcher.MoreScene = Make("MoreGUI", null, 0, 0);

		Transform menu = switcher.MainMenuScene.transform;
		menu.gameObject.AddComponent<MainMenuScript>();
		Button("PlayButton", menu, -6, 3, 0);
		Button("MoreButton", menu, -3, 3, 0);
		Button("RateUsButton", menu, 0, 3, 0);
		Button("StoreButton", menu, 3, 3, 0);
		Button("PrivacyButton", menu, 6, 3, 0);
		GameObject rating = Make("RatingDialog", menu, 0, 0);
		rating.AddComponent<Rateus>();
		Button("button_likeit", rating.transform, -3, -3, 0);
		Button("button_notnow", rating.transform, 0, -3, 0);
		Button("button_bug", rating.transform, 3, -3, 0);

		Transform shop = switcher.WeaponSelectionScene.transform;
		WeaponSelectionScript weapons = shop.gameObject.AddComponent<WeaponSelectionScript>();
		string[] names = { "Rifle", "Dragonov", "Hawk", "MK11", "Mini" };
		weapons.weaponsArray = new GameObject[names.Length];
		weapons.weaponsLabelButtons = new GameObject[names.Length];
		weapons.powerBarsArray = new GameObject[names.Length];
		// With five names, the labels sit at x = -6 + 3i, giving -6, -3, 0, 3 and 6. Each label's
		// Tagging is its index i, and the model and power bar for i share the spot (0, -4).
		for (int i = 0; i < names.Length; i++) {
			weapons.weaponsArray[i] = Make(names[i], shop, 0, -4);
			weapons.weaponsLabelButtons[i] = Button("Label" + names[i], shop, -6 + 3 * i, 4, i);
			// The highlight sits on its label at local (0, 0) with the same Tagging. Its collider
			// is disabled, so only the label's collider is left there to take a click.
			Button("Highlight" + names[i], weapons.weaponsLabelButtons[i].transform, 0, 0, i).GetComponent<BoxCollider>().enabled = false;
			weapons.powerBarsArray[i] = Make("PowerBar" + names[i], shop, 0, -4);
		}
		Button("BuyButton", shop, -6, 1, 0);
		Button("GunPassButton", shop, -3, 1, 0);
		Button("GunpassBuyButton", shop, 0, 1, 0);
		Button("VideoStore", shop, 3, 1, 0);
		Button("MoreButton", shop, 6, 1, 0);
		Button("BackButton", shop, -6, -2, 0);
		Button("RestoreButton", shop, -3, -2, 0);
		Make("UnlockAll", shop, 0, -2);
		Make("Locked", shop, 0, -2);
		Make("text_Buy", shop, 0, -2).AddComponent<TextMesh>();
		Make("text_Cost", shop, 0, -2).AddComponent<TextMesh>();
		Button("OkButton", Make("NotEnoughCoinsDialog", shop, 0, 0).transform, 3, -2, 0);
		Make("Store", shop, 0, 0).AddComponent<StoreScript>().weapon = weapons;

		Transform more = switcher.MoreScene.transform;
		MoreScene offers = more.gameObject.AddComponent<MoreScene>();
		offers.offerButtons = Make("OfferButtons", more, 0, 0);
		// The offers run from 1 to 4 and Tagging equals the number. x = -9 + 3i gives -6, -3, 0
		// and 3.
		for (int i = 1; i <= 4; i++) {
			Button("Offer" + i, offers.offerButtons.transform, -9 + 3 * i, -3, i);
		}
		Button("Back Btn", more, -6, 3, 0);

		scene.SetActive(true);
		return scene;
	}

	static GameObject Make(string name, Transform parent, float x, float y) {
		GameObject go = new GameObject(name);
		// worldPositionStays is false, so x and y are local to the parent. A highlight at (0, 0)
		// therefore lands on its label.
		go.transform.SetParent(parent ?? root, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Button(string name, Transform parent, float x, float y, int tagging) {
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<BoxCollider>();
		go.AddComponent<DialogButton>().Tagging = tagging;
		return go;
	}

	/// <summary>Presses and releases the mouse over the active object of that name, as seen by the HUD camera.</summary>
	public static void Click(string name) {
		// GameObject.Find sees only active objects, so the name must belong to a screen that is
		// showing.
		Camera hud = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		Host.Click(hud.WorldToScreenPoint(GameObject.Find(name).transform.position));
		// Host.Click spans two frames, a press and then a release. The half-second run lets the
		// click's effects play out before the caller reads the screen.
		Host.Run(0.5f);
	}
}
