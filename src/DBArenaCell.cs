/// <summary>
/// Plain public-field record for one arena entry; nothing passes through NumEx.
/// </summary>
public class DBArenaCell
{
	public int pm;
    public string uName;
	public int uid;
	public int prowerType;
	public string unionName;
	public int unionFlag;
	public DBArenaCell() {}
		
}
