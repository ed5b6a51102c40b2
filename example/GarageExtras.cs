using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// The selection parts of the Garage scene: control choice, help, the map preview, the camera effects, the Play
// button's pulse, the promo and the Shouna panel.
public static class GarageExtras
{
    public static void Build(Transform canvas)
    {
        // Control choice: a marker on each choice; the control groups it switches (the bus's, previewed here).
        CtrlChoose ctrl = Kit.Ui("CtrlChoose", canvas).AddComponent<CtrlChoose>();
        ctrl.crControlUI = Kit.Ui("CarControlUI", ctrl.transform).AddComponent<CarControlUI>();
        Button[] choose = { Kit.Button("Choose1", ctrl.transform, ctrl.Choose1), Kit.Button("Choose2", ctrl.transform, ctrl.Choose2), Kit.Button("Choose3", ctrl.transform, ctrl.Choose3) };
        Kit.Button("ChooseClicked", ctrl.transform, ctrl.ChooseClicked);
        string[] groups = { "CtrlButtons", "CtrlWheel", "CtrlTilt" };
        ctrl.yess = new GameObject[3];
        ctrl.crControlUI.ctrlGroups = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            ctrl.yess[i] = Kit.Image("Yes" + (i + 1), choose[i].transform).gameObject;
            ctrl.crControlUI.ctrlGroups[i] = Kit.Ui(groups[i], ctrl.crControlUI.transform);
        }

        // Help: its own "Help" tween, hidden until the help button opens it.
        UITween help = Kit.Ui("Help", canvas).AddComponent<UITween>();
        help.startHide = true;
        HelpCtrl helpCtrl = help.gameObject.AddComponent<HelpCtrl>();
        Kit.Button("HelpBack", help.transform, helpCtrl.OnBack);
        Kit.Button("HelpPlay", help.transform, helpCtrl.OnPlay);
        Kit.Button("HelpButton", canvas, () => help.gameObject.SetActive(true));

        // The chosen map's preview: ChangeMiniMap copies sprite, size and centre offset of Map<n> for nowScene.
        ChangeMiniMap change = Kit.Ui("MapPreview", canvas).AddComponent<ChangeMiniMap>();
        change.mapParent = (RectTransform)Kit.Ui("MapMask", change.transform).transform;
        change.map = Kit.Image("MapImage", change.mapParent);
        change.miniMap = change.map.gameObject.AddComponent<MiniMap>();
        change.miniMap.busMarker = Kit.Image("BusMarker", change.map.transform).rectTransform;
        change.maps = new Image[2];
        for (int i = 0; i < 2; i++)
        {
            Image m = change.maps[i] = Kit.Image("Map" + (i + 1), change.transform, false);
            m.sprite = Resources.Load<Sprite>("Map/scene" + (i + 1));
            m.rectTransform.sizeDelta = new Vector2(400 + 200 * i, 300 + 100 * i);
            m.rectTransform.anchoredPosition = new Vector2(50 + 50 * i, -20 - 40 * i);
        }

        // The Garage's camera: focus on what is ahead (the show bus' box), and a glide to the near view.
        Camera cam = Kit.Add<Camera>("GarageCamera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 3, -12);
        DynamicDOF dof = cam.gameObject.AddComponent<DynamicDOF>();
        dof.origin = cam.transform;
        dof.target = Kit.Obj("FocusTarget");
        cam.gameObject.AddComponent<ChangecarDistance>().targetPosition = new Vector3(0, 2, -8);
        BoxCollider box = Kit.Add<BoxCollider>("ShowBusBox");
        box.center = new Vector3(0, 1.5f, 0);
        box.size = new Vector3(3, 3, 10);

        // The Play button pops every 3 s.
        GameObject play = GameObject.Find("PlayButton");
        play.AddComponent<UITween>();
        play.AddComponent<DelayUITween>().uitweenname = play.name;

        // More games: the promo icon (animated, then shaken) while promotion is on, else the plain one.
        MoreGameAnimation more = Kit.Ui("MoreGame", canvas).AddComponent<MoreGameAnimation>();
        more.timeDuration = 5;
        Image promo = Kit.Image(more.uitweenname, more.transform, false);
        promo.gameObject.AddComponent<UITween>();
        more.hasObject = promo.gameObject;
        more.noObject = Kit.Image("NoMoreGame", more.transform).gameObject;
        more.yoAnimation = promo.gameObject.AddComponent<UiAnimation>();
        more.yoAnimation.image = promo;
        more.yoAnimation.frames = new Sprite[3];
        for (int i = 0; i < 3; i++)
            more.yoAnimation.frames[i] = Resources.Load<Sprite>("yo" + i);

        // Shouna: a panel whose close, mask and menu buttons hide it; AddInfo adds an InfoContact.
        Shouna shouna = Kit.Ui("Shouna", canvas, false).AddComponent<Shouna>();
        Set(shouna, "closeBtn", Kit.Button("ShounaClose", shouna.transform, null));
        Set(shouna, "maskBtn", Kit.Button("ShounaMask", shouna.transform, null));
        Set(shouna, "menuBtns", new[] { Kit.Button("ShounaMenu1", shouna.transform, null), Kit.Button("ShounaMenu2", shouna.transform, null) });
        Kit.Button("AddInfo", shouna.transform, shouna.AddInfo);
        Kit.Button("ShounaButton", canvas, () => shouna.gameObject.SetActive(true));
    }

    // A serialized private field, as the scene file sets it.
    static void Set(Object o, string field, object v)
    {
        o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, v);
    }

    // HelpCtrl's "LevelSelect": the Garage, its level select opened once it has started.
    public static void LevelSelectScene()
    {
        GarageScene.Build();
        LevelAndScenePanelControl levels = Object.FindObjectOfType<LevelAndScenePanelControl>();
        DOVirtual.DelayedCall(0, levels.Show);
    }

    public static void RegisterPrefabs()
    {
        Host.RegisterPrefab("InfoContact", () =>
        {
            Text t = new GameObject("InfoContact", typeof(RectTransform)).AddComponent<Text>();
            t.text = "Contact us";
            return t.gameObject;
        });
    }
}
