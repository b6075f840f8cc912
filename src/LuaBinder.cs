/*
 * Each Register call, as CldBoxWrap and PackStreamWrap show, passes LuaScriptMgr.RegisterLib a
 * Lua-visible name, its functions such as New and GetClassType, and its field getters and setters.
 */
using System;

/// <summary>
/// Registers every wrapped class with Lua; LuaScriptMgr calls Bind when it opens the Lua state.
/// </summary>
public static class LuaBinder
{
	public static void Bind(IntPtr L)
	{
		AudioSourceEventWrap.Register(L);
		AutoRoateWrap.Register(L);
		BezierWrap.Register(L);
		BlurWrap.Register(L);
		CameraFollowTagetWrap.Register(L);
		CameraMgrWrap.Register(L);
		// Makes CldBox.New(min, max) and the min and max fields available to scripts.
		CldBoxWrap.Register(L);
		ColliderCheckWrap.Register(L);
		DisconnectMgrWrap.Register(L);
		DownLoadMgrWrap.Register(L);
		FaceTargetObWrap.Register(L);
		FileMgrWrap.Register(L);
		GuiTextDebugWrap.Register(L);
		HeightInfoWrap.Register(L);
		ImageMgrWrap.Register(L);
		InputUtilWrap.Register(L);
		IosMgrWrap.Register(L);
		iTween_LoopTypeWrap.Register(L);
		iTween_NamedValueColorWrap.Register(L);
		LeanTweenWrap.Register(L);
		LoadMgrWrap.Register(L);
		LogMgrWrap.Register(L);
		LTDescrWrap.Register(L);
		LuaHelperWrap.Register(L);
		LumiSoft_Net_STUN_Client_STUN_NetTypeWrap.Register(L);
		MathUtilWrap.Register(L);
		MicPhoneMgrWrap.Register(L);
		NetMgrWrap.Register(L);
		// Makes PackStream.New() and its byte-writing methods available for building frames in
		// Lua.
		PackStreamWrap.Register(L);
		PathMgrWrap.Register(L);
		PhysicTriggerListenerWrap.Register(L);
		PlatFormMgrWrap.Register(L);
		PostEffectsBaseWrap.Register(L);
		ScreenshotsMgrWrap.Register(L);
		SDKMgrWrap.Register(L);
		ShowBoxWrap.Register(L);
		TextMgrWrap.Register(L);
		TextUnderlineWrap.Register(L);
		TickMgrWrap.Register(L);
		UIUtilWrap.Register(L);
		UploadMgrWrap.Register(L);
	}
}
