/// <summary>
/// A call back with no arguments.
/// </summary>
public delegate void Callback();
