// The start: builds the scene objects that the engine would load from the game's scene, as the code expects them.
using System;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder {
	/// <summary>
	/// Each entry is "object name:component type name"; build splits it on ':' and finds the type
	/// in Main's assembly by that exact name.
	/// </summary>
	static readonly string[] panels = {
		"PanelCompany:NPanelCompany", "PanelLoading:NPanelLoading", "PanelLogin:NPanelLogin", "PanelLogin4FA:NPanelLogin4FA",
		"PanelLoginAward:NPanelLoginAward", "PanelMail:NPanelMail", "PanelMain:NPanelMain", "PanelNotice:NPanelNotice",
		"PanelWaiting4Login:NPanelWaiting4Login", "PanelPrologue:NPanelPrologue", "PanelGuidMask:NPanelGuidMask", "PanelAlert:NPanelAlert",
	};

	/// <summary> 场景: Cfg, Main, 界面, 岛屿, 相机; the objects start in the engine's first frame
	/// </summary>
	public static void build(Cfg.NetWorkType net) {
		Cfg cfg = new GameObject("Cfg").AddComponent<Cfg>();
		cfg.netType = net;

		cfg.panelManager = new GameObject("UI").AddComponent<NPanelManager>();
		foreach (string p in panels) {
			GameObject go = new GameObject(p.Split(':')[0]);
			go.transform.parent = cfg.panelManager.transform;
			blankWidgets(go.AddComponent(findType(p.Split(':')[1])));
		}
		// The mail panel needs wiring that blankWidgets cannot give: its popup reports selections
		// back to the panel, and three tab children go under tabRoot.
		NPanelMail mail = cfg.panelManager.transform.Find("PanelMail").GetComponent<NPanelMail>();
		mail.mailTypePop.eventReceiver = mail.gameObject;
		mail.PanelContent02.AddComponent<UIPanel>();
		foreach (string tab in new string[] { "1", "2", "3" }) {
			new GameObject(tab).transform.parent = mail.tabRoot;	// 页签: 点击时 OnClickTab(页签)
		}
		// Prefab cells also get blank children for their unset widget fields.
		blankWidgets(Utl.loadGobj("prefab/ui/cell/cellAwardGroup").GetComponent<NCellAwardGroup>());
		blankWidgets(Utl.loadGobj("prefab/ui/cell/cellMail").GetComponent<NCellMail>());
		cfg.panelPublic = new GameObject("PanelPublic").AddComponent<NPanelPublic>();

		GameObject island = new GameObject("Island");
		cfg.s_island = island.AddComponent<SIsland>();
		island.AddComponent<ShowFps>();
		new GameObject("Grid4Terrain").AddComponent<SGrid4Terrain>();
		new GameObject("Battle").AddComponent<FBattle>();
		new GameObject("BackGround").AddComponent<SBackGround>();
		new GameObject("AStar").AddComponent<AstarPath>();
		new GameObject("PlfUCAnd").AddComponent<PlfUCAnd>();
		new GameObject("PushBaidu").AddComponent<PushBaidu>();

		GameObject cam = new GameObject("MainCamera");
		cfg.s_MainCamera = cam.AddComponent<MyMainCamera>();
		cam.AddComponent<AudioSource>();
		cfg.u_uiCamera = new GameObject("UICamera").AddComponent<Camera>();
		cfg.u_PanelScreenTouch = new GameObject("PanelScreenTouch").AddComponent<MyUIDragObject>();
		cfg.s_attackRangeMax = hidden<SAttackRange>("AttackRangeMax");
		cfg.s_attackRangeMin = hidden<SAttackRange>("AttackRangeMin");
		hidden<SCelebrateEffect>("CelebrateEffect");
		hidden<SExplorePlayer>("ExplorePlayer");
		// Cfg is filled last, so the fields set above stay, because blankWidgets skips any field
		// that is already non-null.
		blankWidgets(cfg);

		// Added last, once Cfg and the scene objects exist.
		new GameObject("Main").AddComponent<Main>();
	}

	// 先不显示的场景对象，带空的子控件
	static T hidden<T>(string name) where T : Component {
		T c = new GameObject(name).AddComponent<T>();
		// The children are built first, then the object is hidden.
		blankWidgets(c);
		c.gameObject.SetActive(false);
		return c;
	}

	/// <summary> 场景里没连上的界面控件: a blank child widget named after the field
	/// </summary>
	static void blankWidgets(Component c) {
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			Type t = f.FieldType;
			// A widget is a GameObject, a Transform, or a Component type from the assembly that
			// defines GameObject; components declared elsewhere are left as they are.
			bool widget = t == typeof(GameObject) || t == typeof(Transform) || t.Assembly == typeof(GameObject).Assembly && typeof(Component).IsAssignableFrom(t);
			if (!widget || f.GetValue(c) != null) continue;
			GameObject go = new GameObject(f.Name);
			go.transform.parent = c.transform;
			// For example, a UILabel field named title gets a child "title" with a new UILabel,
			// and the field then points to that UILabel.
			f.SetValue(c, t == typeof(GameObject) ? go : t == typeof(Transform) ? (object)go.transform : go.AddComponent(t));
			// Localize writes to the UILabel on its own object, so a UILocalize needs one beside
			// it.
			if (t == typeof(UILocalize)) go.AddComponent<UILabel>();
		}
	}

	static Type findType(string name) {
		// Searches only Main's assembly, by full name, so the names in panels must be full type
		// names.
		return typeof(Main).Assembly.GetType(name);
	}
}
