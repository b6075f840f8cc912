using System;

/// <summary>
/// Registers every wrapped class with Lua; LuaScriptMgr calls Bind when it opens the Lua state.
/// </summary>
public static class LuaBinder
{
	public static void Bind(IntPtr L)
	{
		BezierWrap.Register(L);
		BlurWrap.Register(L);
		FileMgrWrap.Register(L);
		ImageMgrWrap.Register(L);
		iTween_LoopTypeWrap.Register(L);
		iTween_NamedValueColorWrap.Register(L);
		LeanTweenWrap.Register(L);
		LTDescrWrap.Register(L);
		LuaHelperWrap.Register(L);
		LumiSoft_Net_STUN_Client_STUN_NetTypeWrap.Register(L);
		MicPhoneMgrWrap.Register(L);
		PostEffectsBaseWrap.Register(L);
	}
}
