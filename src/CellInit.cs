using UnityEngine;

/// <summary> 列表单元初始化 (NAbsPanel.resetList)
/// </summary>
public delegate void CellInit(GameObject go, object item);
