/*
 * Each method takes one string, as a message sent to this object, and passes it to a global Lua
 * function: CallBack to PlatformCallBack, ShowSdkID to PlatformTokenBack, GetWXResult to
 * PlatformGetWXResultBack; Showprint only logs it.
 */
using UnityEngine;

public class AndroidMgr : MonoBehaviour 
{
    // Use this for initialization
    void Start () 
    {
    }
    
    private void Update()
    {
    }

    void CallBack(string arg)
    {
        Debug.Log("AndroidMgr-CallBack:"+arg);
        // Only CallBack logs its argument; when the Lua function isn't defined, the message is
        // dropped.
        LuaInterface.LuaFunction callBack = LuaScriptMgr.Instance.GetLuaFunction("PlatformCallBack");
        if (callBack != null)
        {
            callBack.Call(arg);
        }
    }

    void ShowSdkID(string arg)
    {
        LuaInterface.LuaFunction callBack = LuaScriptMgr.Instance.GetLuaFunction("PlatformTokenBack");
        if (callBack != null)
        {
            callBack.Call(arg);
        } 
    }

    void GetWXResult(string arg)
    {
        LuaInterface.LuaFunction callBack = LuaScriptMgr.Instance.GetLuaFunction("PlatformGetWXResultBack");
        if (callBack != null)
        {
            callBack.Call(arg);
        }
    }

    void Showprint(string arg)
    {
        Debug.Log("JAVA:"+arg);
    }
}
