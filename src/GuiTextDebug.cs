/*
 * Keeps one shared log text, newest entry first, fed by a callback registered with LogMgr in Awake
 * and removed in OnDestroy. While debugIsOn is set, OnGUI draws that text in a scrollable box
 * sized from the screen, with buttons that move the box off screen and back, clear the text, send
 * a fixed packed message through NetMgr, and schedule a local push through SDKMgr. Once isInit is
 * set, each pause or focus change passes both current flags to a Lua function.
 */
using UnityEngine;
using System;

#region class GuiTextDebug

public class GuiTextDebug : MonoBehaviour
{
    private float windowPosition = 0;
    private Vector2 scrollViewVector = Vector2.zero;
    /// <summary>
    /// Starts true; OnGUI draws nothing while it is false.
    /// </summary>
    public bool debugIsOn = true;  
    private GUIStyle debugBoxStyle;
    private float leftSide;
    /// <summary>
    /// Static so the static RecordLog can reach it; the text is shared by every instance and keeps
    /// growing until Clear empties it.
    /// </summary>
    private static string windowText = string.Empty;
    public Font font;
    public bool isInit = false;
    private bool mIsFocus = true;
    private bool mIsPause = false;
    private int second = 0;
    private int minute = 0;
    DateTime dateTime;

    /// <summary>
    /// Prepends, so the newest entry sits at the top of the box; empty strings add nothing.
    /// </summary>
    public static void RecordLog(string newString)
    {
        if (newString.Length > 0)
        {
            windowText = newString + "\n" + windowText;
        }
    }

  void Awake()
    {
        debugBoxStyle = new GUIStyle();
        debugBoxStyle.alignment = TextAnchor.UpperLeft;
        debugBoxStyle.fontSize = 32;
        debugBoxStyle.font = this.font;
        debugBoxStyle.wordWrap = true;
        leftSide = 170f;
      
        // Paired with the removal in OnDestroy, so log entries stop being added once this
        // component is gone.
        LogMgr.Inst.AddCallback(RecordLog);
        Application.runInBackground = true;
    }

    void OnDestroy()
    {
        LogMgr.Inst.RemoveCallBack(RecordLog);
    }

    void OnApplicationPause(bool isPause)
    {
        mIsPause = isPause;

        // Both flags are passed together, so a pause event also reports the last known focus state
        // and a focus event the last pause state.
        if (isInit)
        {
            LuaInterface.LuaFunction luaFunc = LuaScriptMgr.Instance.GetLuaFunction("OnAppFocusPauseStateChange");
            if (luaFunc != null)
                luaFunc.Call(mIsFocus, mIsPause);
        }
    }

    void OnApplicationFocus(bool isFocus)
    {
        mIsFocus = isFocus;

        if (isInit)
        {

            LuaInterface.LuaFunction luaFunc = LuaScriptMgr.Instance.GetLuaFunction("OnAppFocusPauseStateChange");
            if (luaFunc != null)
                luaFunc.Call(mIsFocus, mIsPause);
        }

    }
    void OnGUI()
    {
        if (debugIsOn)
        {
            GUI.depth = 0;

            // Sizes scale with the screen: on a 1920-wide screen the font is floor(50*1920/960) =
            // 100.
            debugBoxStyle.fontSize = (int)Mathf.Floor(50 * ((float)Screen.width / 960f));

            int btnWidth = (int)Mathf.Floor(80 * ((float)Screen.width / 720f));
            int btnHeight = (int)Mathf.Floor(40 * ((float)Screen.height / 480f));

            GUIStyle vScrollbarStyle = new GUIStyle(GUI.skin.verticalScrollbar);
            vScrollbarStyle.fixedWidth = (int)Mathf.Floor(25 * ((float)Screen.width / 600f));

            GUIStyle hScrollbarStyle = new GUIStyle(GUI.skin.horizontalScrollbar);
            hScrollbarStyle.fixedHeight = (int)Mathf.Floor(20 * ((float)Screen.height / 600f));

            // The scroll content is a fixed-height area, 6000 scaled by screen height over 720, so
            // a 1440-high screen gets 12000; text beyond it is cut off.
            Rect viewRegion = new Rect(0, 0, Screen.width - vScrollbarStyle.fixedWidth-30, 6000 * Screen.height / 720);

            // Adjust for your view
            GUI.BeginGroup(new Rect(windowPosition + 10, btnHeight + 10, Screen.width - 15, Screen.height - 50 - btnHeight));

            scrollViewVector = GUI.BeginScrollView(new Rect(10, 0, Screen.width - 25, Screen.height - 100 - btnHeight), scrollViewVector, viewRegion, hScrollbarStyle, vScrollbarStyle);

            // Adjust for your view
            GUI.Box(viewRegion, windowText, debugBoxStyle);


            
                GUI.EndScrollView();

                GUI.EndGroup();
            

            // Toggles the group's x offset between 0 and a large negative value that moves the log
            // out of view, while the buttons, drawn outside the group, stay put.
            if (GUI.Button(new Rect(leftSide, 10, btnWidth, btnHeight), "Debug"))
            {
                if (windowPosition == 0)
                {
                    windowPosition = -22440;
                }
                else
                {
                    windowPosition = 0;
                }
            }

            if (GUI.Button(new Rect(leftSide + btnWidth + 20, 10, btnWidth, btnHeight), "Clear"))
            {
                windowText = string.Empty;
            }

            // Writes a fixed sequence of integers into a PackStream and sends it through NetMgr.
            if (GUI.Button(new Rect(leftSide + (2 * btnWidth)+150, 10, btnWidth, btnHeight), "CloseSocket"))
            {
                PackStream sendMsg = new PackStream();
                sendMsg.WriteUint16(4);
                sendMsg.WriteUint8(0);
                sendMsg.WriteUint16(10062);
                sendMsg.WriteInt8(1);
                NetMgr.Inst.SendByte(sendMsg);
            }

            if (GUI.Button(new Rect(leftSide + (2 * btnWidth) + 20, 10, btnWidth, btnHeight), "Push"))
            {
                // The push time is local time plus 20 seconds, formatted as text and appended
                // after the last '|' of the message; earlier pushes are cleared before scheduling.
                string pushTime = System.DateTime.Now.AddSeconds(20).ToString("yyyy-MM-dd HH:mm:ss");
                SDKMgr.Inst.ClearPush();
                SDKMgr.Inst.LocalPush("铲屎官|好烦啊~~~~|" + pushTime, true);
                Debug.Log("time" + pushTime);
                SDKMgr.Inst.copyTextToClipboard("成功调用剪贴板");
            }
        }
    }
}
#endregion
