/// <summary>
/// 事件回调（一个或两个参数）
/// </summary>
public delegate void CallBack<T>(T arg);

public delegate void CallBack<T, X>(T arg1, X arg2);
