// In its own folder: src/CFG.cs would clash with Cfg.cs (MSBuild and case-insensitive file systems compare paths ignoring case).
/// <summary>
/// 网址协议（与 Cfg 不同的类），用法 CFG.HTTP + "://"。
/// </summary>
public class CFG {
	public const string HTTP = "http";
}
