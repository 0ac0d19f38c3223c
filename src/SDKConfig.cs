/*
 * An asset created in the editor that holds the channel SDKComponent instantiates.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SDKConfig", menuName = "ScriptableObjects/SDKConfigScriptableObject", order = 1)]
public class SDKConfig : ScriptableObject
{
    public SDKChannelType channelType;
}
