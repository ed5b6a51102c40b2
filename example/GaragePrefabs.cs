/*
 * Registers prefab factories with the host: a show model for each Car-schema entry, the car and
 * item scroller cells, and the first-purchase tip. No object is built at registration. Each
 * factory builds a fresh GameObject tree whenever it is called, through O, which creates a named
 * object with the given components under a parent.
 */
using System;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

// The Garage's prefabs: a show model per car, the scroller cells and the first-purchase tip.
public static class GaragePrefabs
{
	public static void Register()
	{
		foreach (string key in Main.Sington().GetKeysBySchema("Car"))
		{
			GDECarData car = new GDECarData(key);
			// The key uses the car's toshow value, not its schema key. The lambda captures the car
			// declared inside the loop, so each factory builds its own car.
			Host.RegisterPrefab("ShowBus/" + car.toshow, () => ShowBus(car));
		}
		Host.RegisterPrefab("Garage/CarCell", () =>
		{
			GameObject o = O("CarCell", null, typeof(EnhancedScrollerCellView));
			O("CarName", o.transform, typeof(Text));
			return o;
		});
		Host.RegisterPrefab("Garage/ItemCell", () =>
		{
			// The cell carries Image, Button and CarItemsView. Its icon and lock children are
			// wired into the view, so the scroller cells need no lookup by name.
			GameObject o = O("ItemCell", null, typeof(Image), typeof(Button), typeof(CarItemsView));
			CarItemsView v = o.GetComponent<CarItemsView>();
			v.icon = O("Icon", o.transform, typeof(Image)).GetComponent<Image>();
			v.lockMark = O("Lock", o.transform, typeof(Image));
			return o;
		});
		Host.RegisterPrefab("Garege_Tip1", () =>
		{
			GameObject o = O("Garege_Tip1", null, typeof(UITween));
			O("TipText", o.transform, typeof(Text)).GetComponent<Text>().text = "Get the first-purchase pack!";
			// The close button hides the tip through the tip's own UITween rather than
			// deactivating it.
			O("TipClose", o.transform, typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(o.GetComponent<UITween>().Hide);
			return o;
		});
	}

	static GameObject O(string name, Transform parent, params Type[] components)
	{
		GameObject o = new GameObject(name, components);
		// worldPositionStays is false, so the child keeps its local defaults. A null parent leaves
		// the object at the scene root.
		o.transform.SetParent(parent, false);
		return o;
	}

	// The model: a body painted with the paint colour, a child per wheel and per skin item (only the current one shown).
	static GameObject ShowBus(GDECarData car)
	{
		GameObject o = O(car.toshow, null, typeof(PartyBusSurface));
		PartyBusSurface s = o.GetComponent<PartyBusSurface>();
		s.body = O("Body", o.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>();
		s.wheels = O("Wheels", o.transform).transform;
		s.skins = O("Skins", o.transform).transform;
		// Each wheel and skin item becomes an empty child named by its item key, under Wheels or
		// Skins.
		foreach (GDEItemData i in car.wheel_list)
			O(i.Key, s.wheels);
		foreach (GDEItemData i in car.skin_list)
			O(i.Key, s.skins);
		return o;
	}
}
