using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Per-frame callback. TickMgr calls Update with the number of whole fixed steps in the frame and
/// the frame time.
/// </summary>
public interface ITick
{
    void Update(int count, float deltaTime);
}

/// <summary>
/// Render callback, called from TickMgr's Update in the same form as ITick.
/// </summary>
public interface IRenderTick
{
    void Update(int count, float deltaTime);
}

/// <summary>
/// Dispatches ITick objects in FixedUpdate and LateUpdate and IRenderTick objects in Update. Awake
/// makes the lists; Init makes them anew, empty.
/// </summary>
public class TickMgr:MonoBehaviour
{ 
    private BetterList<ITick> tickList;
    private BetterList<ITick> lateUpdateList;
    private BetterList<IRenderTick> renderTickList;

    private float lastUpdateTime = 0;
    private float deltaTime = 0;
    private int count = 0;

    private static TickMgr _inst = null;

    public static TickMgr Inst
    {
        // Awake sets the instance from the scene component; before one has woken, one is added to
        // a new object, so that it receives Unity callbacks.
        get { return _inst == null ? _inst = new GameObject("TickMgr").AddComponent<TickMgr>() : _inst; }
    }

    public void AddLateUpdate( ITick tick)
    {
        if (tick == null)
            return;
        // A callback that is already registered is ignored, so it never runs twice in one frame.
        if (lateUpdateList.Contains(tick))
        {
            return;
        }
        else
        {
            lateUpdateList.Add(tick);
        }
    }

    public void AddTick(ITick tick)
    {
        if (tick == null)
            return;
        if (!tickList.Contains(tick))
        {
            tickList.Add(tick);
        }
    }

    public void RemoveTick(ITick tick)
    {
        if (tick == null)
            return;
        if (tickList.Contains(tick))
        {
            tickList.Remove(tick);
        }
    }

    public bool Contains(ITick tick)
    {
        if(tick == null)
            return false;
        return tickList.Contains(tick);
    }

    public void AddRenderTick(IRenderTick tick)
    {
        if (tick == null)
            return;
        if (!renderTickList.Contains(tick))
        {
            renderTickList.Add(tick);
        }
    }

    public void RemoveRenderTick(IRenderTick tick)
    {
        if (tick == null)
            return;
        if (renderTickList.Contains(tick))
        {
            renderTickList.Remove(tick);
        }
    }

    public bool ContainsRenderTick(IRenderTick tick)
    {
        if (tick == null)
            return false;
        return renderTickList.Contains(tick);
    }

    void FixedUpdate()
    {
        // Stores elapsed time since the last stored value, not a timestamp; the result is not used
        // here.
        lastUpdateTime = Time.time - lastUpdateTime;
        deltaTime = Time.fixedDeltaTime;

        foreach (ITick tick in tickList)
        {
            if (tick != null)
            {
                tick.Update(1, deltaTime);
            }
        }
    }

    void Update()
    {
        deltaTime = Time.deltaTime;
        // Number of whole fixed steps in this frame's time. Example: 0.05 / 0.02 gives 2.
        count = (int)(deltaTime / Time.fixedDeltaTime);

        foreach (IRenderTick tick in renderTickList)
        {
            if (tick == null)
                continue;
            tick.Update(count, deltaTime);
        }
    }

    void LateUpdate()
    {
        foreach (ITick tick in lateUpdateList)
        {
            if (tick != null)
            {
                // Late-update ticks always get count 1 and zero delta time.
                tick.Update(1, 0);
            }
        }
    }

    void Awake()
    {
        lastUpdateTime = Time.time;
		_inst = this;
		Init();
    }

    public void Init()
    {
        tickList = new BetterList<ITick>();
        lateUpdateList = new BetterList<ITick>();
        renderTickList = new BetterList<IRenderTick>();
    }
}
