/// <summary>
/// A plain callback without arguments or result.
/// </summary>
public delegate void Callback();
