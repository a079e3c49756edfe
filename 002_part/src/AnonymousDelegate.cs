/// <summary>
/// A callback with no arguments, handed to Boo.Lang.ICallable fields.
/// </summary>
public delegate void AnonymousDelegate();
