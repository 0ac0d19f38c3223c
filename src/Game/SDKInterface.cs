namespace Game
{
    /// <summary>
    /// A channel's SDK, created by SDKComponent from the class named channelType plus "Api".
    /// </summary>
    public interface SDKInterface
    {
        void Init();
    }
}
