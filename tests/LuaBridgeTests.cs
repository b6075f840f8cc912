using System;
using LuaInterface;
using LumiSoft.Net.STUN.Client;
using UnityEngine;
using Xunit;

public class LuaBridgeTests : IDisposable
{
    readonly LuaScriptMgr lua;

    public LuaBridgeTests()
    {
        EngineHost.Reset();
        lua = LuaScriptMgr.Instance;
    }

    public void Dispose()
    {
        lua.Destroy();
        // Two tests set the static LuaHelper.Close to true, which blocks Lua callbacks, so it is
        // reset for the tests that follow.
        LuaHelper.Close = false;
    }

    [Fact]
    public void LuaReachesWrappedClasses()
    {
        TickMgr ticker = new GameObject("GameMain").AddComponent<TickMgr>();
        // The control points (0,0), (0,4), (4,4), (4,0) give (2,3) at t 0.5, from weights 0.125,
        // 0.375, 0.375 and 0.125. Moving p3 to x 8 makes the point at t 1 read 8, so field writes
        // from Lua reach the C# object.
        object[] r = lua.DoString(@"
            local b = Bezier.New({x = 0, y = 0, z = 0}, {x = 0, y = 4, z = 0}, {x = 4, y = 4, z = 0}, {x = 4, y = 0, z = 0})
            local mid = b:GetPointAtTime(0.5)
            b.p3 = {x = 8, y = 0, z = 0}
            local e = LumiSoft.Net.STUN.Client.STUN_NetType
            LuaHelper.Close = true
            return mid.x, mid.y, b.ti, b:GetPointAtTime(1).x, e.IntToEnum(3) == e.FullCone, e.Symmetric, LuaHelper.Close,
                MathUtil.GetTrigNum(0.6), TickMgr.Inst");
        Assert.Equal(2.0, (double)r[0], 5);
        Assert.Equal(3.0, (double)r[1], 5);
        Assert.Equal(0.5, (double)r[2], 5);
        Assert.Equal(8.0, (double)r[3], 5);
        Assert.Equal(true, r[4]);
        Assert.Equal(STUN_NetType.Symmetric, r[5]);
        Assert.True(LuaHelper.Close);
        Assert.Equal(0.8, (double)r[7], 5);
        // TickMgr.Inst seen from Lua is the same component the test added.
        Assert.Same(ticker, r[8]);
    }

    [Fact]
    public void ObjectsKeepTheirIdentityAndReachBaseClassAndReflectedMembers()
    {
        Blur blur = new GameObject("cam").AddComponent<Blur>();
        // The function is added to the PostEffectsBase table, yet a Blur instance calls it, so
        // member lookup from Lua reaches base classes.
        lua.DoString(@"
            function PostEffectsBase.Label(self) return 'effect ' .. self.gameObject.name end
            function Inspect(blur)
                blur.blurSize = 2.5
                blur.gameObject:SetActive(false)
                return blur:Label(), blur.blurSize, blur
            end");
        object[] r = lua.GetLuaFunction("Inspect").Call(blur);
        Assert.Equal("effect cam", r[0]);
        Assert.Equal(2.5f, blur.blurSize);
        Assert.False(blur.gameObject.activeSelf);
        // Returning the object to C# gives back the same instance, not a copy.
        Assert.Same(blur, r[2]);
        Assert.Null(lua.GetLuaFunction("Missing"));
    }

    [Fact]
    public void WrongArgumentsRaiseLuaErrorsThatPcallCatches()
    {
        // Errors inside pcall come back to Lua as false plus a message. The last line outside
        // pcall shows the Bezier built from empty tables still works, giving x 0 at t 0.
        object[] r = lua.DoString(@"
            local b = Bezier.New({}, {}, {}, {})
            local ok1, e1 = pcall(b.GetPointAtTime, b)
            local ok2, e2 = pcall(Bezier.New, 1, 2)
            local ok3 = pcall(function() return b.ti:Nothing() end)
            return ok1, e1, ok2, e2, ok3, b:GetPointAtTime(0).x");
        Assert.Equal(false, r[0]);
        Assert.Contains("arguments", (string)r[1]);
        Assert.Equal(false, r[2]);
        Assert.Contains("invalid arguments to method: Bezier.New", (string)r[3]);
        Assert.Equal(false, r[4]);
        Assert.Equal(0.0, (double)r[5]);
        // An error not caught in Lua reaches C# as a LuaScriptException.
        Assert.Throws<LuaScriptException>(() => lua.DoString("Bezier.New()"));
    }

    [Fact]
    public void LuaHelperDelegatesCallLuaUntilClosed()
    {
        // The FloatAction delegate made from a Lua function runs as soon as it is called from Lua.
        lua.DoString(@"
            got = {}
            function OnNet(cmd, body) got[#got + 1] = cmd .. ':' .. #body .. ':' .. body:byte(1) end
            local tick = LuaHelper.FloatAction(function(t) got[#got + 1] = 'tick ' .. t end)
            tick(0.5)");
        Action<int, LuaStringBuffer> onNet = LuaHelper.NetAction(lua.GetLuaFunction("OnNet"));
        // The Lua side sees a body of three bytes whose first byte is 8.
        onNet(10035, new LuaStringBuffer(new byte[] { 8, 43, 18 }));
        LuaHelper.Close = true;
        onNet(10036, new LuaStringBuffer(new byte[] { 1 }));
        // The call made after Close was set does not reach Lua, so only two entries are recorded.
        Assert.Equal("tick 0.5,10035:3:8", lua.DoString("return table.concat(got, ',')")[0]);
    }
}
