/// <summary>
/// An empty public class with no members or behaviour of its own.
/// </summary>
public class Common
{
}
