/// <summary>
/// SDK 渠道类型
/// </summary>
public enum SDKChannelType
{
    Ohayoo
}
