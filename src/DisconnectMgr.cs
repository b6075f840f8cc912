/*
 * Keeps one lazily created shared instance, reached only through Inst, which holds a disconnect
 * flag that callers set and read; Init clears it to false.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.Networking;

public class DisconnectMgr
{
	private static DisconnectMgr _inst;

	private bool _disconnectFlag;

	public static DisconnectMgr Inst
	{
		get
		{
			if (_inst == null) {
				_inst = new DisconnectMgr();
			}
			return _inst;
		}
	}

	private DisconnectMgr ()
	{
	}

	public void Init(){
		_disconnectFlag = false;
	}

	public bool DisconnectFlag{
		set{
			_disconnectFlag = value;
		}
		get{
			return _disconnectFlag;
		}
	}
}
