/*
 * Holds client-wide settings for one scene: server choice and ports, timing and limit constants, a
 * device check for effects, and inspector-assigned scene references, which static code reaches
 * through self. Network settings are worked out inside getters that change state when they are
 * read. Reading gateHost maps netType to a gate address, and it can also switch netType or turn
 * isNetwork off. So the values seen depend on which getter ran first.
 */
using UnityEngine;
using System;

public class Cfg:MonoBehaviour {
	public enum NetWorkType{
		外网,
		外网2,
		内网,
		内网123,
		内网G,
		本地,
		FAhost,
		JP,
		本机,
	}

	public static Cfg self;

	public const string Channel = ChlType.UC;
	public const string PakageName = "com.norbeto.islandwar.uc";

	public NetWorkType netType;

	/// <summary>
	/// _isNetwork starts true. The getter latches it to false whenever netType is 本地 or taste mode
	/// is on. Only the setter can restore it, and the next read undoes that while either condition
	/// still holds.
	/// </summary>
	private bool _isNetwork = true;
	public bool isNetwork {
		get {
			if (netType == NetWorkType.本地 || GlVar.isTasteMode) {
				_isNetwork = false;
			}
			return _isNetwork;
		}
		set {
			_isNetwork = value;
		}
	}
	private string _host = string.Empty;
	public string host {
		get {
			return _host;
		}
		set {
			_host = value;
		}
	}
	
	/// <summary>
	/// The _gate host.
	/// </summary>
	private string _gateHost = string.Empty;
	/// <summary>
	/// Reading this property has side effects. It may switch netType to FAhost when isWelratro is set,
	/// and an unmatched type turns isNetwork off.
	/// </summary>
	public string gateHost{
		get {
			// The isWelratro flag wins over whatever netType was chosen in the inspector, and the
			// switch persists after the first read.
			if (self.isWelratro) {
				netType = NetWorkType.FAhost;
			}
			// 本地 is the one member without a branch, so for it _gateHost keeps its earlier value
			// and that value is returned: empty at start, or whatever the setter last stored.
			if (netType == NetWorkType.外网){
				_gateHost = "203.0.113.1";
			}else if (netType == NetWorkType.外网2){
				_gateHost = "203.0.113.2";
			}else if (netType == NetWorkType.内网){
				_gateHost = "192.168.1.192";
			}else if (netType == NetWorkType.内网123){
				_gateHost = "192.168.1.123";
			}else if (netType == NetWorkType.内网G){
				_gateHost = "192.168.1.121";
			}else if (netType == NetWorkType.FAhost){
				_gateHost = "203.0.113.3";
			}else if (netType == NetWorkType.JP){
				_gateHost = "203.0.113.4";
			}else if (netType == NetWorkType.本机){
				_gateHost = "127.0.0.1";
			}else{
				isNetwork = false;
			}
			return _gateHost;
		}
		set{
			_gateHost = value;
		}
		
	}
	public int port = 10002;
	public int gatePort = 10000;
	public int serverID = 0;

	public static int MaxFailTimes = 3;

	public const float FlyHeight = 6f;
	
	/// <summary>
	/// Read as milliseconds, as the name says, 1,200,000 is 20 minutes.
	/// </summary>
	public const int TimeOutOfAnybodyMSec = 1200000;

	public const int maxChatMsg = 30;
	public const int maxObstruct = 10;
	/// <summary>
	/// 12*60*60*1000 = 43,200,000 milliseconds, which is 12 hours.
	/// </summary>
	public const int procObsInterval = 12*60*60*1000;
	/// <summary>
	/// Recomputed on every read. It is false for the listed iPhoneSettings generations and for one
	/// exact SystemInfo.deviceModel string, and true for any other device.
	/// </summary>
	public bool showAllEffect{
		get{
			if (iPhoneSettings.generation == iPhoneGeneration.iPhone3GS
			    || iPhoneSettings.generation == iPhoneGeneration.iPhone4
			    || iPhoneSettings.generation == iPhoneGeneration.iPad1Gen
			    || iPhoneSettings.generation == iPhoneGeneration.iPad2Gen
			    || iPhoneSettings.generation == iPhoneGeneration.iPadMini1Gen
			    || iPhoneSettings.generation == iPhoneGeneration.iPadMini2Gen
			    || iPhoneSettings.generation == iPhoneGeneration.iPodTouch1Gen
			    || iPhoneSettings.generation == iPhoneGeneration.iPodTouch2Gen
			    || iPhoneSettings.generation == iPhoneGeneration.iPodTouch3Gen
			    || iPhoneSettings.generation == iPhoneGeneration.iPodTouch4Gen
			    || SystemInfo.deviceModel.Equals("Xiaomi 2013022")
			    ) return false;
			return true;
		}
	}
	/// <summary>
	/// 24 * 3600 = 86,400 seconds, which is one day.
	/// </summary>
	public const int pushLoginTimeSec = 24 * 3600;
	public GameObject s_CameraLookAtTarget;
	public MyMainCamera s_MainCamera;
	public LayerMask s_OnlyGround;
	public LayerMask s_GroundAndBuilding;
	public LayerMask s_ObstructLayer;
	public GameObject s_GridRoot;
	public GameObject s_directionalLight;
	public SIsland s_island;
	public GameObject s_IslandTerrain;
	public Transform s_buildingRoot;
	public Transform s_portals;	// 传送门
	public Transform Birds;
	public TasharenWater s_water;
	public SAttackRange s_attackRangeMax;
	public SAttackRange s_attackRangeMin;
	public AudioSource s_waterfall_audio;
	public AudioSource s_sea_audio;
	// 超广播开关: true 表示可以向世界广播;false 表示当前状况下不能向世界广播
	public bool s_USpeakerSwitch;
	public Transform s_IslandCenter;
	public Material s_skybox;
	public Material s_RedShadow;
	public Material s_BlackShadow;
	public SIslandPort s_port1;
	public SIslandPort s_port2;
	
	public GameObject s_terrainEffectRoot;	// 地面效果(地形草什么的)
	public Transform s_FloorShadowRoot;	// 地面建筑物阴影
	
	private UIPanel _FloorShadowRootPanel;
	/// <summary>
	/// Caches the UIPanel found on s_FloorShadowRoot on first read. If the component is missing,
	/// the cache stays null and the lookup repeats on each read; a null s_FloorShadowRoot makes the
	/// read throw.
	/// </summary>
	public UIPanel s_FloorShadowRootPanel{
		get{
			if (_FloorShadowRootPanel == null){
				_FloorShadowRootPanel = s_FloorShadowRoot.GetComponent<UIPanel>();
			}
			return _FloorShadowRootPanel;
		}
	}
	public CombineChildren s_treeRoot;
	public CombineChildren s_wallRoot;
	
	public UIAnchor u_uiAnchor;
	public MyUIDragObject u_PanelScreenTouch;
	public GameObject u_HUDRoot;
	public GameObject u_prefHUDText;
	public Camera u_uiCamera;
	public GameObject Sprite_night;
	
	public NPanelManager panelManager;
	
	public NPanelPublic panelPublic; // 万用panel

	public bool isWelratro = false;
	
	// Use this for initialization
	public Cfg(){
		// self points at the most recently constructed Cfg, which static readers such as GlVar and
		// DBBattleResult go through.
		self = this;
	}
	
}
