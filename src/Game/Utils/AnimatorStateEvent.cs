namespace Game.Utils
{
    /// <summary>
    /// Event types that AnimatorEventComponent emits, by name.
    /// </summary>
    public enum AnimatorStateEvent
    {
        OnStateEnter,
        OnStateExit
    }
}
