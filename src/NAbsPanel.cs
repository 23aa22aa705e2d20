using UnityEngine;
using System.Collections;

/// <summary> 所有界面的基类; the panel's GameObject name is its pName
/// </summary>
public abstract class NAbsPanel : MonoBehaviour {
	/// <summary> 网络返回: succ 0 成功, -20 登录排队, 其它失败
	/// </summary>
	public class OnNetWorkData {
		public int succ;
		public string interfaceName;
		public object obj;
	}

	public bool isActive { get; private set; }

	public virtual void showPanel() {
		NGUITools.SetActive(gameObject, true);
		isActive = true;
		refreshPanel();
	}

	public virtual void hidePanel() {
		NGUITools.SetActive(gameObject, false);
		isActive = false;
	}

	public abstract void refreshPanel();

	public abstract void procNetwork(OnNetWorkData data);

	/// <summary> 返回键: false = 退出游戏
	/// </summary>
	public virtual bool hideSelfOnKeyBack() {
		if(NPanelManager.topPanel == this) {
			NPanelManager.hideTopPanelImmed();
		}
		return true;
	}

	/// <summary> 只有顶层界面处理网络返回 (main thread)
	/// </summary>
	protected virtual void Update() {
		OnNetWorkData d;
		while(NPanelManager.topPanel == this && (d = Net.net.poll()) != null) {
			procNetwork(d);
		}
	}

	/// <summary> 刷新列表: reuses or clones the children of table, one per item; the rest are hidden
	/// </summary>
	protected void resetList(UITable table, GameObject prefab, ArrayList list, System.Type cellType, CellInit init) {
		Transform root = table.transform;
		int i = 0;
		for(; i < list.Count; i++) {
			GameObject go;
			if(i < root.childCount) {
				go = root.GetChild(i).gameObject;
			} else {
				go = (GameObject)Object.Instantiate(prefab);
				go.transform.parent = root;
			}
			NGUITools.SetActive(go, true);
			if(go.GetComponent(cellType) == null) {
				go.AddComponent(cellType);
			}
			init(go, list[i]);
		}
		for(; i < root.childCount; i++) {
			NGUITools.SetActive(root.GetChild(i).gameObject, false);
		}
	}

	/// <summary> 选中名为name的页签
	/// </summary>
	protected void setTabSelected(Transform root, string name) {
		for(int i = 0; i < root.childCount; i++) {
			UICheckbox cb = root.GetChild(i).GetComponent<UICheckbox>();
			if(cb != null) {
				cb.isChecked = root.GetChild(i).name == name;
			}
		}
	}
}
