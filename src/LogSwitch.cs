/*
 * A persistent component holding logging flags for each area, reachable through the static
 * instance set in Awake, so that field stays null until Awake runs.
 */
using UnityEngine;

/**
* 项目运行时日志开关
* 集中管理可在出包时 进行日志开关操作 默认打开
*/
public class LogSwitch : MonoBehaviour
{
    public static LogSwitch instance;
    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    public bool SysDebug = true;
    public bool GameDebug = true;
    public bool UIDebug = true;
    public bool ConfigDebug = true;
    public bool NetDebug = true;
    public bool ResDebug = true;
}
