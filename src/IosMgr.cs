/*
 * Bridges Unity and native iOS code: the extern functions are resolved from the app binary, and
 * public wrappers forward location, sharing and photo requests to them. Methods taking a single
 * string, such as BuyRet, IosCallback, StoreDeviceToken and GetWXResult, pass that argument to a
 * named Lua global function fetched from LuaScriptMgr.Instance, doing nothing when the function
 * isn't found. GoOn, GoOnSuccess, GoOnRestore and CheckNet only log.
 */
using UnityEngine;
using LuaInterface;
using System.Runtime.InteropServices;

public class IosMgr : MonoBehaviour {
    public string deviceToken;

    /// <summary>
    /// "__Internal" binds these to functions linked statically into the player, so the calls only
    /// resolve in an iOS build.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void IosStartLocationServer();

    [DllImport("__Internal")]
    private static extern void IosStopLocationServer();

    [DllImport("__Internal")]
    private static extern bool isWXAppInstalled();

    [DllImport("__Internal")]
    private static extern bool isWXAppSupportApi();

    [DllImport("__Internal")]
    private static extern void ShareByIos(int scene, int type, string content, string description);

    [DllImport("__Internal")]
    private static extern void IosChoosePhoto();

    /// <summary>
    /// These three externs are public, so other classes can call them directly without an IosMgr
    /// instance.
    /// </summary>
    [DllImport("__Internal")]
    public static extern bool CanPurchase();

    [DllImport("__Internal")]
    public static extern void BuySomething(string PID, string ObjName, string FunName, string ValName);

    [DllImport("__Internal")]
    public static extern void RestoreBuy();

	void Start () {
        
	}

	void GoOn(){
        Debug.Log("GoOn wait...");
	}


	void GoOnSuccess(){
		Debug.Log("GoOnSuccess");
	}

	void GoOnFail(){
		Debug.Log("GoOnFail");
        // Reports failure to the same Lua OnBuyRet handler as BuyRet, but with the number 0
        // instead of a native string.
        LuaFunction func = LuaScriptMgr.Instance.GetLuaFunction("OnBuyRet");
        if (func != null)
            func.Call(0);
	}

	void GoOnRestore(){
		Debug.Log("GoOnRestore");
	}


	void CheckNet(){
		Debug.Log("CheckNet");
	}
    
    void BuyRet(string arg)
    {
        Debug.Log("BuyRet " + arg);
        LuaFunction func = LuaScriptMgr.Instance.GetLuaFunction("OnBuyRet");
        if (func != null)
            func.Call(arg);
    }

    /// <summary>
    /// Only logs a warning; it registers nothing.
    /// </summary>
    public static void TokenRegister() {
        Debug.LogWarning("TokenRegister was removed");
    }

    public void StartLocationServer()
    {
        IosStartLocationServer();
    }

    public void StopLocationServer()
    {
        IosStopLocationServer();
    }

   public void IosCallback(string arg)
    {        
        LuaFunction func = LuaScriptMgr.Instance.GetLuaFunction("PlatformCallBack");
        if (func != null)
            func.Call(arg);
    }

    public void StoreDeviceToken(string arg)
    {
        // Stores the token on the component before calling Lua, so C# code can read deviceToken
        // even when PlatformTokenBack is missing.
        deviceToken = arg;        
        LuaFunction func = LuaScriptMgr.Instance.GetLuaFunction("PlatformTokenBack");
        if (func != null)
            func.Call(arg);
    }

    public void GetWXResult(string arg)
    {      
        LuaFunction func = LuaScriptMgr.Instance.GetLuaFunction("PlatformGetWXResultBack");
        if (func != null)
            func.Call(arg);
    }

     public void ShareContent(int scene, int type, string content, string description)
     {

        ShareByIos(scene, type, content, description);

    }

     public void ChoosePhoto()
     {
        IosChoosePhoto();

    }

    public void LocalPush(string title, string content, string time, bool isrepeat) {
        
    }

    public void ClearPush()
    {

    }
}
