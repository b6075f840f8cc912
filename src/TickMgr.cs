using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Base class for per-frame callbacks. Subclasses override OnTick, which receives the speed-scaled
/// frame time.
/// </summary>
public class ITick
{
    public virtual void OnTick(float interval){}
}

/// <summary>
/// Base class for render callbacks. Subclasses override OnRenderTick, which receives the
/// speed-scaled render frame time.
/// </summary>
public class IRenderTick
{
    public virtual void OnRenderTick(float interval) { }
}

/// <summary>
/// Runs registered callbacks each LateUpdate and each OnRenderObject. Each list is paired with a
/// map from callback to list index, so add, remove and lookup avoid scanning the list.
/// </summary>
public class TickMgr : MonoBehaviour 
{
    private static TickMgr _Inst = null;
    /// <summary>
    /// Set in Awake, so this is null until the component wakes. If several instances exist, the
    /// last one to wake wins.
    /// </summary>
    public static TickMgr Inst
    {
        get { return _Inst; }
    }

    private List<ITick> EveryFrameTickList = new List<ITick>();
    private Dictionary<ITick, int> tick_idx_map = new Dictionary<ITick, int>();

    private List<IRenderTick> EveryRenderFrameTickList = new List<IRenderTick>();
    private Dictionary<IRenderTick, int> render_tick_idx_map = new Dictionary<IRenderTick, int>();

    public void Awake()
    {
        _Inst = this;
    }

    public void AddLateUpdate(ITick tick)
    {
        if (tick == null)
            return;
        // A callback that is already registered is ignored, so it never runs twice in one frame.
        if(tick_idx_map.ContainsKey(tick))
            return;
        tick_idx_map.Add(tick,EveryFrameTickList.Count);
        EveryFrameTickList.Add(tick);
    }

    public void AddTick(ITick tick)
    {
        AddLateUpdate(tick);
    }

    /// <summary>
    /// Removes by moving the last entry into the freed slot, so the order of the remaining
    /// callbacks is not kept.
    /// </summary>
    public void RemoveTick(ITick tick)
    {
        if (tick == null)
            return;
        ITick tick_end;
        int insex;
        if (tick_idx_map.TryGetValue(tick, out insex) == true)
        {
            tick_end = EveryFrameTickList[EveryFrameTickList.Count - 1];
            EveryFrameTickList[insex] = tick_end;
            // This must run before Remove. When the removed tick is itself the last entry,
            // tick_end is tick, and Remove then drops the entry that was just rewritten. In the
            // reverse order, the tick would stay in the map.
            tick_idx_map[tick_end] = insex;
            tick_idx_map.Remove(tick);
            EveryFrameTickList.RemoveAt(EveryFrameTickList.Count - 1);
        }
    }

    public bool Contains(ITick tick)
    {
        if(tick == null)
            return false;
        return tick_idx_map.ContainsKey(tick);
    }

    public void AddRenderTick(IRenderTick tick)
    {
        if (tick == null)
            return;
        if (render_tick_idx_map.ContainsKey(tick))
            return;
        render_tick_idx_map.Add(tick, EveryRenderFrameTickList.Count);
        EveryRenderFrameTickList.Add(tick);
    }

    /// <summary>
    /// Uses the same swap-with-last removal and step order as RemoveTick.
    /// </summary>
    public void RemoveRenderTick(IRenderTick tick)
    {
        if (tick == null)
            return;
        IRenderTick tick_end;
        int insex;
        if (render_tick_idx_map.TryGetValue(tick, out insex) == true)
        {
            tick_end = EveryRenderFrameTickList[EveryRenderFrameTickList.Count - 1];
            EveryRenderFrameTickList[insex] = tick_end;
            render_tick_idx_map[tick_end] = insex;
            render_tick_idx_map.Remove(tick);
            EveryRenderFrameTickList.RemoveAt(EveryRenderFrameTickList.Count - 1);
        }
    }

    

    public bool ContainsRenderTick(IRenderTick tick)
    {
        if (tick == null)
            return false;
        return render_tick_idx_map.ContainsKey(tick);
    }

    void LateUpdate()
    {
        // Ticks are skipped entirely until MainUnity has an instance.
        if (MainUnity.Inst == null)
            return;


        // Example: deltaTime 0.02 with lateUpdateScale 1 at double speed gives 0.04. At three
        // speed it gives 0.06.
        float interval = Time.deltaTime * TimeScaleMgr.lateUpdateScale;

        if (MainUnity.gameSpeed.speed == MainUnity.GlobalSpeed.double_speed)
        {
            interval = interval * 2;
        }
        else if (MainUnity.gameSpeed.speed == MainUnity.GlobalSpeed.three_speed)
        {
            interval = interval * 3;
        }

        for (int i = 0; i < EveryFrameTickList.Count; i++)
        {
            if (EveryFrameTickList[i] == null)
                continue;
            EveryFrameTickList[i].OnTick(interval);
        }
    }

    void OnRenderObject()
    {
        // Render ticks take TimeScaleMgr's own deltaTime when it exists, rather than
        // lateUpdateScale. Unlike LateUpdate, this runs even when MainUnity.Inst is null.
        float interval = Time.deltaTime;
        if (TimeScaleMgr.Inst != null)
            interval = TimeScaleMgr.Inst.deltaTime;
        else
            interval = Time.deltaTime;


        if (MainUnity.gameSpeed.speed == MainUnity.GlobalSpeed.double_speed)
        {
            interval = interval * 2;
        }
        else if (MainUnity.gameSpeed.speed == MainUnity.GlobalSpeed.three_speed)
        {
            interval = interval * 3;
        }

        for (int i = 0; i < EveryRenderFrameTickList.Count; i++)
        {
            if (EveryRenderFrameTickList[i] == null)
                continue;
            EveryRenderFrameTickList[i].OnRenderTick(interval);
        }
    }
}
