namespace Game.Utils
{
    /// <summary>
    /// 事件处理方法, obj is the object passed to emit.
    /// </summary>
    public delegate void EventDelegate(object obj);
}
