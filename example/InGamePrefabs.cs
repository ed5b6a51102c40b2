using UnityEngine;

// The round's prefabs: a bus per car, a node chain per level, the free-mode pick-up points per map, the tips.
public static class InGamePrefabs
{
	// the maps' road points (x, z), as in MapScenes
	static readonly int[] road = { 0, 0, 50, 0, 100, 0, 100, 50, 100, 100, 50, 100, 0, 100, 0, 50 };

	public static void Register()
	{
		for (int i = 1; i <= 3; i++)
		{
			string car = "bus" + i, level = "level" + i;
			int n = i;
			Host.RegisterPrefab("Bus/" + car, () => Bus(car, n));
			Host.RegisterPrefab("Level/" + level, () => Level(level, n));
			Host.RegisterPrefab("IngameTip" + i, () => Kit.Text("Tip", Kit.Ui("IngameTip" + n).transform, "Tip " + n).transform.parent.gameObject);
		}
		for (int m = 1; m <= 2; m++)
		{
			int map = m;
			Host.RegisterPrefab("Level/Level_SandBoxMode_scene" + m + "s", () => Level("FreeMode" + map, -map));
		}
		Host.RegisterPrefab("Tip2", () => Kit.Ui("Tip2"));
		Host.RegisterPrefab("FreeTips", () => Kit.Text("FreeTip", Kit.Ui("FreeTips").transform, "Unlock more with your coins!").transform.parent.gameObject);
	}

	static GameObject Bus(string car, int n)
	{
		GameObject bus = Kit.Obj(car);
		bus.AddComponent<RCCCarControllerV2>();
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<BusRoadInfo>();
		CarControlUI ui = Kit.Add<CarControlUI>("CarControlUI", bus.transform);
		ui.ctrlGroups = new[] { Kit.Obj("CtrlButtons", ui.transform), Kit.Obj("CtrlWheel", ui.transform), Kit.Obj("CtrlTilt", ui.transform) };
		bus.AddComponent<CarMachineCtrl>().carControlUi = ui;
		// the driver's seat and the door are further back on a longer bus
		bus.AddComponent<OverrideLanvozaCamera>().followData = new FollowData { name = "FristCamera", offset = new Vector3(0, 2, 3 + n), lookOffset = new Vector3(0, 2, 30) };
		bus.AddComponent<OverrideLanvozaCamera>().followData = new FollowData { name = "GetOnBus", offset = new Vector3(5, 2, 2 + n), lookOffset = new Vector3(0, 1, 2 + n) };
		return bus;
	}

	// n > 0: level n, its start and n boarding stops then a drop-off, at the road points after the start;
	// n < 0: free mode on map -n, three pick-up points
	static GameObject Level(string name, int n)
	{
		EasyPrefabNode root = Kit.Add<EasyPrefabNode>(name);
		Kit.Add<SetCarPositionNode>("StartPoint", root.transform).transform.position = new Vector3(0, 0, 50);
		int count = n > 0 ? n + 1 : 3;
		for (int i = 0; i < count; i++)
		{
			int p = n > 0 ? i + 1 : 2 * i - n;
			GameObject o = Kit.Obj(n > 0 ? "Stop" + (i + 1) : "Pick" + (i + 1), root.transform, false);
			o.transform.position = new Vector3(road[2 * p], 0, road[2 * p + 1]);
			MissionNode node = n < 0 ? o.AddComponent<MissionNode>() : i < n ? o.AddComponent<GetOnBusNode>() : o.AddComponent<GetOffBusNode>();
			if (node is GetOnBusNode)
				((GetOnBusNode)node).waitPeopleCount = 2 + i;
			node.parkAre = Kit.Add<ParkArea>(o.name + "Park", o.transform, false);
			node.parkAre.gameObject.AddComponent<BoxCollider>().size = new Vector3(10, 8, 10);
			root.nodes.Add(node);
		}
		return root.gameObject;
	}
}
