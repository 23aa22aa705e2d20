using UnityEngine;

/// <summary>
/// 版本 为 major.minor[.build[.revision]]
/// </summary>
public static class CVersion {
    /// <summary>
    /// major.minor
    /// </summary>
    public static string version = "1.25";
    public static int versionCode = 16;
}
