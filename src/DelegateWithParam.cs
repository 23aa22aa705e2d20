/// <summary>
/// Callback with one untyped argument; FBullet invokes it with itself when it arrives.
/// </summary>
public delegate void DelegateWithParam(object obj);
