/*
 * Holds one 2D trigger callback each for enter and exit, chosen by the strings "enter" and "exit",
 * and calls them from Unity's trigger messages.
 */
using UnityEngine;

public class PhysicTriggerListener : MonoBehaviour
{
    //触发回调
    public LuaHelper.PTLCallBack2D onTriggerEnter2D;
    public LuaHelper.PTLCallBack2D onTriggerExit2D;

    /// <summary>
    /// Any other type string is ignored; registering again replaces the previous callback instead
    /// of adding another.
    /// </summary>
    public void AddListener2D(string type, LuaHelper.PTLCallBack2D func) {
        switch (type) {
            case "enter": onTriggerEnter2D = func; break;
            case "exit": onTriggerExit2D = func; break;
        }
    }

    public void RemoveListenerType(string type) {
        switch (type) {
            case "enter": onTriggerEnter2D = null; break;
            case "exit": onTriggerExit2D = null; break;
        }
    }

    void OnTriggerEnter2D(Collider2D collider) {
        if (null != onTriggerEnter2D) {
            // An exception from the callback is logged as a warning instead of escaping the
            // physics message.
            try {
                onTriggerEnter2D(collider);
            }
            catch (System.Exception e) {
                Debug.LogWarning("OnTriggerEnter2D:" + e);
            }
        }
    }


    void OnTriggerExit2D(Collider2D collider) {
        if (null != onTriggerExit2D) {

            try {
                onTriggerExit2D(collider);
            }
            catch (System.Exception e) {
                Debug.LogWarning("onTriggerExit2D:" + e);
            }
        }
    }

}
