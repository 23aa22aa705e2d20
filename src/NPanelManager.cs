using UnityEngine;
using System.Collections;

/// <summary> 界面管理: panels are the children of this object, keyed by GameObject name
/// </summary>
public class NPanelManager : MonoBehaviour {
	public static NPanelManager self;
	public static NAbsPanel topPanel;
	static Hashtable panels = new Hashtable();
	static ArrayList stack = new ArrayList();

	public void reset() {
		panels.Clear();
		stack.Clear();
		topPanel = null;
		for(int i = 0; i < transform.childCount; i++) {
			GameObject go = transform.GetChild(i).gameObject;
			NAbsPanel p = go.GetComponent<NAbsPanel>();
			if(p != null) {
				panels[go.name] = p;
				p.hidePanel();
			}
		}
	}

	public static NAbsPanel getPanel(string name) {
		return (NAbsPanel)panels[name];
	}

	public static void showTopPanel(NAbsPanel p) {
		showTopPanel(p, true, true);
	}

	/// <summary> hidePrevious: 隐藏原顶层界面; immed: 不播动画 (no tweens here, always immediate)
	/// </summary>
	public static void showTopPanel(NAbsPanel p, bool hidePrevious, bool immed) {
		if(hidePrevious && topPanel != null && topPanel != p) {
			topPanel.hidePanel();
		}
		stack.Remove(p);
		stack.Add(p);
		topPanel = p;
		p.showPanel();
	}

	/// <summary> 浮层显示, topPanel不变
	/// </summary>
	public static void showPanel(NAbsPanel p) {
		p.showPanel();
	}

	/// <summary> 关闭顶层界面, 下一层重新显示 (its refreshPanel runs)
	/// </summary>
	public static void hideTopPanelImmed() {
		stack.Remove(topPanel);
		topPanel.hidePanel();
		topPanel = stack.Count > 0 ? (NAbsPanel)stack[stack.Count - 1] : null;
		if(topPanel != null) {
			topPanel.showPanel();
		}
	}

	/// <summary> 隐藏所有界面; topPanel is kept (Main.reLoading)
	/// </summary>
	public static void hideAllPanel() {
		foreach(NAbsPanel p in panels.Values) {
			if(p.isActive) {
				p.hidePanel();
			}
		}
	}
}
