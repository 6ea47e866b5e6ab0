/// <summary>
/// Declares callback delegate types that return nothing; CallBackDelegate takes any number of
/// object arguments and the others take none.
/// </summary>
public delegate void CollisionHandle();

public delegate void TriggerHandle();

public delegate void myPointerClickHandle();

public delegate void LongPressEvent();

public delegate void CallBackDelegate(params object[] paramList);

public delegate void handles();
