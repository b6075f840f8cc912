/*
 * Singleton platform hooks: auto-registration always reports false, the phone-type check always
 * passes, and QuitProgram quits only when no reconnect is requested.
 */
using UnityEngine;


public class PlatFormMgr
{

    #region 单例

    private static PlatFormMgr _inst = null;

    public PlatFormMgr(){}

    public static PlatFormMgr Inst
    {
        get { return _inst == null ? _inst = new PlatFormMgr() : _inst; }
    }




    #endregion

    public bool StartAutoRegister()
    {
        return false;
    }

    public void QuitProgram(bool reconnect)
    {
        if (reconnect == false)
        {
            Application.Quit();
        }
    }

    public bool CheckCellphoneType()
    {
        return true;
    }
}
