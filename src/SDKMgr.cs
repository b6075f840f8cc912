/*
 * Forwards game requests to the current Android activity: the constructor fetches that activity
 * through UnityPlayer, and each method calls the Java method named in its call, passing its
 * arguments in order. Push notifications go through UMPushAndroid, and a purchase result goes back
 * to Lua. The closing helpers rotate, shift and XOR 32-bit ints.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

public class SDKMgr
{
    #region 单例

    private static SDKMgr _inst = null;
    #endregion
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;
    public static int a = 0x01;
    private int _platformData = 2;

    public SDKMgr()
    {
        // Inst builds this on first access, so the activity is looked up once and reused by every
        // later call.
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        UMPushAndroid.enable();
    }
    public static SDKMgr Inst
    {
        get { return _inst == null ? _inst = new SDKMgr() : _inst; }
    }

    public bool IsInstantalled(int platform)
    {
        return jo.Call<bool>("Tencent_IsPlatform_Instantalled", platform);
    }

    public int GetPlatForm()
    {
        return jo.Call<int>("GetPlatForm");
    }

    public string GetPf()
    {
        return jo.Call<string>("GetPf");
    }

    public string GetPfKey()
    {
        return jo.Call<string>("GetPfKey");
    }

    public void StartLogin(string account)
    {
        jo.Call("mi_login", account);
    }

    public void StartLogin(int Platform)
    {
        jo.Call("Login", Platform);
    }

    public void LoginOut()
    {
        jo.Call("letUserLogout");
    }

    public void logout()
    {
        jo.Call("logout");
    }


    public void StartPay(string orderId,string productCode,int productCount,string playerName,string userId,int goldFish,int VIPLv, int playerLv)
    {
        jo.Call("mi_pay", orderId, productCode, productCount, playerName, userId, goldFish, VIPLv, playerLv);
    }

    public void StartPay(string orderID, string zoneID, string userID, string saveValue, bool isCanChange)
    {
        jo.Call("tencent_pay", orderID, zoneID, userID, saveValue, isCanChange);
    }

    public void copyTextToClipboard(string str)
    {
        jo.Call("copyTextToClipboard", str);
    }

    public void StartLocationServer()
    {
        jo.Call("StartLocationServer");
    }

    public void StopLocationServer()
    {
        jo.Call("StopLocationServer");
    }

    public void ShowSystemTip(string title, string content)
    {
        jo.Call("ShowDialog", title, content);
    }

    public void SendToken()
    {
        jo.Call("SendToken");
    }

    /// <summary>
    /// scene 0 and scene 1 choose the two share targets named in the calls; type 0 sends text and
    /// type 2 sends a link with description. Any other scene or type does nothing.
    /// </summary>
    public void Friendster(int scene, int type, string content,string description)
    {
        if (scene == 0)//朋友圈
        {
            if (type == 0)//文字
            {
                jo.Call("OnClickSendReqFriendster", content);
            }
            else if (type == 2)//链接
            {
                jo.Call("SendReqFriendsterUrl", content,description);
            }
        }
        else if (scene == 1)//好友
        {
            if (type == 0)//文字
            {
                jo.Call("OnClickSendReqFriend", content);
            }
            else if (type == 2)//链接
            {
                jo.Call("SendReqFriendUrl", content, description);
            }
        }
    }

    public void OpenPhoto()
    {
        jo.Call("TakePhoto", "takeSave");
    }
    public void PayforSomething(string ID, string ValName) 
    {
        // Passes ValName to the Lua function OnBuyRet when it exists; otherwise nothing happens.
        LuaInterface.LuaFunction fun = LuaScriptMgr.Instance.GetLuaFunction("OnBuyRet");
        if (fun != null)
        {
            fun.Call(ValName);
        }
    }

    public void LocalPush(string str,bool isrepeat)
    {
        // str must split on '|' into at least three fields, used in order as the first three
        // arguments.
        string[] st = str.Split('|');
        UMPushAndroid.LocalPush(st[0],st[1],st[2],isrepeat);
    }

    public void ClearPush() 
    {
        UMPushAndroid.ClearPush();
    }

    public string GetUniqueIdentifier() 
    {    
            return jo.Call<string>("GetUniqueID");
    }

    public int GetPlatformData()
    {
        return _platformData;
    }

    #region 旋转不变通用转换代码

    /// <summary>
    /// Rotates left: the high bits shifted out return at the low end through the logical shift.
    /// Example: rol(0x40000001, 2) gives 0x00000004 | 0x1 = 0x00000005.
    /// </summary>
    public int rol(int num, int bits)
    {
        return (num << bits) | (rShift(num, (32 - bits)));
    }

    /// <summary>
    /// Rotates right. Example: ror(1, 1) gives 1 &lt;&lt; 31 = 0x80000000, OR 0, which is
    /// int.MinValue.
    /// </summary>
    public int ror(int num, int bits)
    {
        return (num << (32 - bits)) | (rShift(num, bits));
    }

    public int bxor(int num, int bits)
    {
        return num ^ bits;
    }

    /// <summary>
    /// Logical right shift: clearing the sign bit after each one-bit shift prevents sign extension.
    /// Example: rShift(-8, 1) gives 0x7FFFFFFC instead of -4; bits of 0 or less returns num
    /// unchanged.
    /// </summary>
    public int rShift(int num, int bits)
    {
        int mask = 0x7fffffff;
        for (int i = 0; i < bits; i++)
        {
            num >>= 1;
            num &= mask;
        }
        return num;
    }
    #endregion
}
