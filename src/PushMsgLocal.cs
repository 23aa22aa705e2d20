/*
 * Schedules and cancels local device notifications by calling static methods of a Java class
 * through Unity's Android bridge. Every entry point checks the runtime platform first, so on any
 * platform but Android the calls do nothing. Building upgrades produce most of the messages: the
 * upgrade scheduler walks the island's buildings, defenses and traps. For each one that is
 * upgrading, it builds a localized text with the building name filled in and schedules it for just
 * before the upgrade ends. Cancelling works by message text, so it needs exactly the text that was
 * scheduled.
 */
using UnityEngine;

public class PushMsgLocal : MonoBehaviour {
	private static string strClass="com.norbeto.islandwar.pushmsg.CBPushServer";

	/// <summary>
	/// Starts the Java side with the user id and the current Android activity, read from the static
	/// currentActivity field of UnityPlayer.
	/// </summary>
	public static void init(string uid){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass cls = new AndroidJavaClass(strClass);//建立一个AndroidJavaClas对象
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
			cls.CallStatic("init", new object[]{string.Empty, 0,uid, "com.norbeto.islandwar.uc", jo});
		}
	}

	/// <summary>
	/// Asks the Java side to clear all of its notifications.
	/// </summary>
	public static void cancelAll(){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass cls = new AndroidJavaClass(strClass);//建立一个AndroidJavaClas对象
			cls.CallStatic("cleanAllMsg");
		}
	}

	/// <summary> 取消指定消息的通知
	/// </summary>
	public static void cancelNotifyByMsg(string msg){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass cls = new AndroidJavaClass(strClass);//建立一个AndroidJavaClas对象
			cls.CallStatic("cancelNotification",msg);
		}
	}

	/// <summary>
	/// fireSeconds is passed unchanged to the Java setMsg method; pushBuildingUpgrade supplies the
	/// remaining build time in seconds, and msg is also the key that cancelNotifyByMsg later
	/// matches.
	/// </summary>
	public static void scheduleLocalNotification(string msg, long fireSeconds){
		if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass cls = new AndroidJavaClass(strClass);//建立一个AndroidJavaClas对象
			cls.CallStatic("setMsg",msg, fireSeconds);
		}
	}

	/// <summary> 推送所有正在升级的建筑
	/// </summary>
	public static void scheduleBuildingsUpgrade(){
		// Returns at once if the scheduled flag is already set or the game is not in main mode, so
		// fights schedule nothing.
		if(GlVar.scheduledLocalNotifi){
			return;
		}
		if(GlVar.gameMode != GameMode.main) return;
		int cnt = SIsland.self.buildings.Count;
		SBuilding sb = null;
		for(int i = 0; i < cnt; i++){
			sb = SIsland.self.buildings[i] as SBuilding;
			// Only entries that are currently upgrading get a notification; the same check repeats
			// below for defenses and traps.
			if(sb.isUpgrade){
				pushBuildingUpgrade(sb);
			}
		}

		cnt = SIsland.self.defenses.Count;
		for(int i = 0; i < cnt; i++){
			sb = SIsland.self.defenses[i] as SBuilding;
			if(sb.isUpgrade){
				pushBuildingUpgrade(sb);
			}
		}

		cnt = SIsland.self.traps.Count;
		for(int i = 0; i < cnt; i++){
			sb = SIsland.self.traps[i] as SBuilding;
			if(sb.isUpgrade){
				pushBuildingUpgrade(sb);
			}
		}
	}

	public static void pushBuildingUpgrade(SBuilding b){
		if(b.NextLevBuildTimeS <= 5) return; // 小于5秒的就别推送了
		string msg = string.Empty;
		// Picks the text template by building type. Types 4 and 5 share the defense text and type
		// 2 gets the resource text. Types 6 and 7 get an empty text and so no notification. Every
		// other type chooses by gid: 1, 3 and 2 each have their own text, and any other gid gets
		// the generic one.
		switch(b.attr.Type){
		case 4:
			//fall through
		case 5:
			msg = Utl.getLocString("PushDefenseFinishUp");
			break;
		case 2:
			msg = Utl.getLocString("PushResBuildingFinishUp");
			break;
		case 6:
		case 7:
			msg = string.Empty;
			break;
		default:
			if(b.gid == 1){
				msg = Utl.getLocString("PushHeadBuildingFinishUp");
			}else if(b.gid == 3){
				msg = Utl.getLocString("PushArsenalFinishUp");
			}else if(b.gid == 2){
				msg = Utl.getLocString("PushTechFinishUp");
			}else{
				msg = Utl.getLocString("PushBuildingFinishUp");
			}
			break;
		}
		if(string.IsNullOrEmpty(msg)){
			return;
		}
		// The @Name@ placeholder is replaced by the localized building name, so two buildings of
		// the same kind produce identical text.
		msg = msg.Replace("@Name@", Utl.getLocString(b.attr.NameKey));
		// With 60 seconds of build time left, the notification is set for 58 seconds and fires
		// just before the upgrade completes.
		scheduleLocalNotification(msg, b.NextLevBuildTimeS - 2);// 所以要小2点
	}

	/// <summary>
	/// Cancels by the same text, with the name filled in, that pushBuildingUpgrade scheduled.
	/// </summary>
	public static void cancelPushBuildingUp(SBuilding b){
		string msg = string.Empty;
		// This switch mirrors the one in pushBuildingUpgrade case for case; changing one without
		// the other produces text that matches no scheduled notification.
		switch(b.attr.Type){
		case 4:
			//fall through
		case 5:
			msg = Utl.getLocString("PushDefenseFinishUp");
			break;
		case 2:
			msg = Utl.getLocString("PushResBuildingFinishUp");
			break;
		case 6:
		case 7:
			msg = string.Empty;
			break;
		default:
			if(b.gid == 1){
				msg = Utl.getLocString("PushHeadBuildingFinishUp");
			}else if(b.gid == 3){
				msg = Utl.getLocString("PushArsenalFinishUp");
			}else if(b.gid == 2){
				msg = Utl.getLocString("PushTechFinishUp");
			}else{
				msg = Utl.getLocString("PushBuildingFinishUp");
			}
			break;
		}
		msg = msg.Replace("@Name@", Utl.getLocString(b.attr.NameKey));
		cancelNotifyByMsg(msg);
	}
}
