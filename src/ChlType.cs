/// <summary>
/// 各渠道的标识
/// </summary>
public class ChlType {
	/// <summary>
	/// Channel identifiers are compile-time string constants. C# inlines const values into the code
	/// that reads them, so changing one needs every referencing assembly rebuilt.
	/// </summary>
	public const string NONE = "none";
	public const string DEMO = "demo";
	public const string IOSDEBUG = "iosDebug";
	public const string APPSTORE = "appstore";
	public const string PP = "25pp";
	public const string MI = "mi";
	public const string IOSGAT = "iosgat";
	public const string MUMAYI = "mumayi";
	public const string GOOGLEPLAY = "gplay";
	public const string QH360 = "qh360";
	public const string DOWNJOY = "downjoy";
	public const string WDJ = "wdj";
	public const string ND91AND = "nd91and";
	public const string ND91IOS = "nd91ios";
	/// <summary>
	/// Cfg.Channel is set to this constant, so it is the channel the build shown here is configured
	/// for.
	/// </summary>
	public const string UC = "uc";
	public const string CM = "cm";
	public const string QQ = "qq";
	/// <summary>
	/// WELRATRO and FAMVIOS sit alongside the Cfg.isWelratro flag, which redirects the gate host.
	/// </summary>
	public const string WELRATRO = "welratro";
	public const string FAMVIOS = "famvios";
	public const string TY = "ty";
	public const string TYKJ = "tykj";
	public const string HE = "he";
	public const string WO = "wo";
	public const string TAMTAY = "tamtay";
	public const string TAMTAYIOS = "tamtayios";
	public const string APPVNIOS = "appvnios";
	public const string APPVNAND = "appvnand";
	public const string APPVNITUNES = "appvnitunes";
	public const string JPIOS = "jpios";
}
