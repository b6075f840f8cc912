using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CollisionTests
{
    /// <summary>
    /// Every test box spans y and z from 0 to 1, so two boxes overlap only where their x ranges do;
    /// Box(0, 1) and Box(2, 3) are apart, and Box(0, 2) and Box(2, 3) touch at x 2.
    /// </summary>
    static CldBox Box(float x0, float x1)
    {
        return new CldBox(new Vector3(x0, 0, 0), new Vector3(x1, 1, 1));
    }

    [Fact]
    public void InsertQueryUpdateRemove()
    {
        ColliderCheck cc = new ColliderCheck("t");
        CldCheckNode a = cc.Insert("a", Box(0, 1));
        CldCheckNode b = cc.Insert("b", Box(5, 6));
        CldCheckNode s = cc.InsertStatic("s", Box(10, 14));

        // The probe 0.5..5.5 reaches a (0..1) and b (5..6) but stops short of s (10..14). The
        // results are sorted by data here, so this check does not depend on the query's own order.
        CldCheckNode[] hit = cc.GetCldList(Box(0.5f, 5.5f), Vector3.right);
        Assert.Equal(new object[] { "a", "b" }, hit.Select(n => n.data).OrderBy(d => d).ToArray());

        // Sorted by the time along dir: the one-unit overlap with b comes before the four-unit one with s.
        hit = cc.GetCldList(new CldBox(new Vector3(-4, 0, 0), new Vector3(-3, 1, 1)), Vector3.zero);
        // A probe at -4..-3 lies left of every box, and a zero direction still gives a plain
        // overlap test.
        Assert.Empty(hit);
        // The probe 2..20 leaves out a (0..1) and covers both b and s.
        hit = cc.GetCldList(new CldBox(new Vector3(2, 0, 0), new Vector3(20, 1, 1)), Vector3.left);
        Assert.Equal(new object[] { "b", "s" }, hit.Select(n => n.data).ToArray());

        // The move and the removal are only queued, and UpdateAll below applies them before any
        // query runs.
        cc.UpdateLeaf(b, Box(20, 21));
        cc.Remove(a);
        cc.UpdateAll();
        // After that pass nothing is left in 0..6, because a is gone and b has moved to 20..21.
        Assert.Empty(cc.GetCldList(Box(0, 6), Vector3.right));
        // The probe 19..20.5 overlaps b's new box from 20 to 20.5.
        Assert.Equal(new object[] { "b" }, cc.GetCldList(Box(19, 20.5f), Vector3.right).Select(n => n.data).ToArray());
        // The static box s is unaffected by the update pass, and a thin probe inside it still
        // finds it.
        Assert.Equal(new object[] { "s" }, cc.GetCldList(Box(10.5f, 10.6f), Vector3.zero).Select(n => n.data).ToArray());

        // A box changed in place and queued with Update is found at its new place.
        CldCheckNode c = cc.Insert("c", Box(0, 1));
        // Here the volume field is written directly rather than through UpdateLeaf, so the node is
        // queued with Update before UpdateAll.
        c.volume = Box(40, 41);
        cc.Update(c);
        cc.UpdateAll();
        Assert.Equal(new object[] { "c" }, cc.GetCldList(Box(40, 40.5f), Vector3.right).Select(n => n.data).ToArray());
    }

    [Fact]
    public void ManyLeavesStayReachableThroughSelectAndMerge()
    {
        ColliderCheck cc = new ColliderCheck("t");
        List<CldCheckNode> nodes = new List<CldCheckNode>();
        // Boxes sit at i*3..i*3+1 with gaps of two units, so each probe below meets at most one
        // box. For example, i = 4 gives box 12..13 and probe 12.2..12.8.
        for (int i = 0; i < 20; i++)
            nodes.Add(cc.Insert(i, Box(i * 3, i * 3 + 1)));
        // Removing every even index leaves ten leaves, which the tree has to regroup while keeping
        // them reachable.
        for (int i = 0; i < 20; i += 2)
            cc.RemoveLeaf(nodes[i]);
        for (int i = 0; i < 20; i++)
        {
            CldCheckNode[] hit = cc.GetCldList(Box(i * 3 + 0.2f, i * 3 + 0.8f), Vector3.zero);
            // Odd indices still give one hit, and removed even ones give none.
            Assert.Equal(i % 2 == 1 ? 1 : 0, hit.Length);
        }
    }

    // From Lua in the started game: boxes made with CldBox.New go into a ColliderCheck and its queries find them.
    [Fact]
    public void BoxesMadeInLuaAreFoundByTheQueries()
    {
        // The game has to start before the Lua globals ColliderCheck and CldBox can be used, so
        // the start result is asserted.
        TestEnv.Fresh();
        Assert.True(TestEnv.StartGame());
        // Lua tables with x, y, z stand for vectors. Result arrays are indexed from 0, so both[1]
        // is the second hit. Widening probe.max to 5.5 makes the probe reach the wall at 5..6.
        object[] r = LuaScriptMgr.Instance.DoString(@"
            local cc = ColliderCheck.New('lua')
            cc:Insert('rock', CldBox.New({x = 0, y = 0, z = 0}, {x = 1, y = 1, z = 1}))
            cc:InsertStatic('wall', CldBox.New({x = 5, y = 0, z = 0}, {x = 6, y = 1, z = 1}))
            local probe = CldBox.New({x = 0.5, y = 0, z = 0}, {x = 0.6, y = 1, z = 1})
            local near = cc:GetCldList(probe, {x = 0, y = 0, z = 0})
            probe.max = {x = 5.5, y = 1, z = 1}
            local both = cc:GetCldList(probe, {x = 1, y = 0, z = 0})
            return near.Length, near[0].data, both.Length, both[1].data, probe.max.x");
        // Lua numbers come back as double, so the counts 1 and 2 are compared as 1.0 and 2.0, and
        // probe.max.x shows that the write to max was kept.
        Assert.Equal(new object[] { 1.0, "rock", 2.0, "wall", 5.5 }, r);
    }

    [Fact]
    public void BoxRules()
    {
        // Select gives the index of whichever of the last two boxes lies nearer the first. For
        // 0..1, the box 1..2 wins over 8..9 (0), and for 8..9, the box 7..8 wins over 1..2 (1).
        Assert.Equal(0, CldBox.Select(Box(0, 1), Box(1, 2), Box(8, 9)));
        Assert.Equal(1, CldBox.Select(Box(8, 9), Box(1, 2), Box(7, 8)));
        Assert.True(CldBox.Contain(Box(0, 10), Box(2, 3)));
        Assert.False(CldBox.Contain(Box(2, 3), Box(0, 10)));
        // Boxes that only share the face at x 2 still count as intersecting.
        Assert.True(CldBox.Intersect(Box(0, 2), Box(2, 3)));
        Assert.False(CldBox.Intersect(Box(0, 1), Box(2, 3)));
        // The merge is the bounding box 0..5, which includes the empty gap between the two boxes.
        CldBox m = CldBox.Merge(Box(0, 1), Box(4, 5));
        Assert.True(CldBox.Equal(m, Box(0, 5)));
    }
}

public class HeightTests
{
    /// <summary>
    /// Builds the byte layout HeightInfo reads: step written twice as floats, then the origin x, y,
    /// z, then the key count. Each key follows as an int with the first grid index in the high 16
    /// bits and the second in the low 16, plus a float height. For example, (2, 3, h) packs to 2
    /// &lt;&lt; 16 | 3 = 131075.
    /// </summary>
    static byte[] Serialised(float step, Vector3 origin, params float[] keyHeights)
    {
        List<byte> b = new List<byte>();
        b.AddRange(BitConverter.GetBytes(step));
        b.AddRange(BitConverter.GetBytes(step));
        b.AddRange(BitConverter.GetBytes(origin.x));
        b.AddRange(BitConverter.GetBytes(origin.y));
        b.AddRange(BitConverter.GetBytes(origin.z));
        b.AddRange(BitConverter.GetBytes(keyHeights.Length / 3));
        for (int i = 0; i < keyHeights.Length; i += 3)
        {
            b.AddRange(BitConverter.GetBytes((int)keyHeights[i] << 16 | (int)keyHeights[i + 1]));
            b.AddRange(BitConverter.GetBytes(keyHeights[i + 2]));
        }
        return b.ToArray();
    }

    [Fact]
    public void HeightFromSerialisedBytes()
    {
        // Cell (2,3) with corners 0,10,20,30 around it: x 15 is grid 2.5 with origin 10 and step 2.
        HeightInfo h = new HeightInfo(Serialised(2, new Vector3(10, 0, 0), 2, 3, 0, 3, 3, 10, 3, 4, 20, 2, 4, 30));
        Assert.Equal(new Vector3(10, 0, 0), h.Origin);
        // At (15, 6) the grid point is (2.5, 3), halfway between corners (2,3)=0 and (3,3)=10,
        // which gives 5.
        Assert.Equal(5f, h.GetHeight(15, 6), 4);
        // At (15, 7) the grid point is (2.5, 3.5). Row 3 gives 5, row 4 gives the midpoint of 30
        // and 20, which is 25, and halfway between the rows is 15.
        Assert.Equal(15f, h.GetHeight(15, 7), 4);
        // (14, 6) falls exactly on corner (2,3), so its stored 0 is returned.
        Assert.Equal(0f, h.GetHeight(14, 6), 4);
    }

    [Fact]
    public void PartialAndMissingCornersAndOutside()
    {
        // Only corners (0,0)=4 and (1,0)=8 exist, and the two on the second grid row are missing.
        HeightInfo h = new HeightInfo(Serialised(1, Vector3.zero, 0, 0, 4, 1, 0, 8));
        // The missing corners are left out rather than counted as 0. Weights of 0.25 each on 4 and
        // 8 give 3, and dividing by the 0.5 weight present gives 6.
        Assert.Equal(6f, h.GetHeight(0.5f, 0.5f), 4);
        // A point far outside the stored keys, and below (one at a negative coordinate), both read
        // 0.
        Assert.Equal(0f, h.GetHeight(50, 50));
        Assert.Equal(0f, h.GetHeight(-1, 0));
    }
}

public class PuzzleMatrixTests
{
    [Fact]
    public void EdgesMatchTheirNeighbours()
    {
        // The matrix has two rows of three pieces, and dataMatrix is indexed by row first, then
        // column.
        PuzzleMatrix m = new PuzzleMatrix(3, 2, 1, -1);
        Assert.Equal(2, m.dataMatrix.Count);
        Assert.Equal(3, m.dataMatrix[0].Count);
        PuzzleVO first = m.dataMatrix[0][0];
        // The top-left piece has 0 on its west and north borders, with E 1 and S -1 as the last
        // two constructor arguments here.
        Assert.Equal(new[] { 1, -1, 0, 0 }, new[] { first.E, first.S, first.W, first.N });
        PuzzleVO last = m.dataMatrix[1][2];
        // The bottom-right piece has 0 on its outer east and south borders.
        Assert.Equal(new[] { 0, 0, -1, 1 }, new[] { last.E, last.S, last.W, last.N });
        // Every piece's west value is the negative of its left neighbour's east value, so
        // adjoining edges fit together.
        for (int i = 0; i < 2; i++)
            for (int j = 1; j < 3; j++)
                Assert.Equal(-m.dataMatrix[i][j - 1].E, m.dataMatrix[i][j].W);
        // The vertical fit is checked only for the middle column, where the lower piece's N is the
        // negative of the upper piece's S.
        Assert.Equal(-m.dataMatrix[0][1].S, m.dataMatrix[1][1].N);
    }
}

public class MD5MapTests
{
    [Fact]
    public void ParseAndSave()
    {
        // Each line holds five comma fields. The line without commas is skipped, both \r\n and \n
        // end lines, and the second a.txt line does not replace the first, so the map keeps md5
        // 111 and holds two entries.
        MD5Map map = new MD5Map("a.txt,111,a.txt,1,10\r\nbad line\nb.txt,222,b.txt,3,20\na.txt,333,a.txt,1,10\n");
        Assert.Equal(2, map.Count);
        Assert.Equal("222", map["b.txt"].md5);
        Assert.Equal("111", map["a.txt"].md5);

        // The folder ends in a slash because Save is given a directory and the file is then read
        // as dir plus MD5File.csv.
        string dir = Path.Combine(Path.GetTempPath(), "md5map" + Guid.NewGuid().ToString("N")) + "/";
        map.Save(dir);
        MD5Map back = new MD5Map(File.ReadAllText(dir + "MD5File.csv"));
        // ToString writes an entry's fields back in the order they were parsed.
        Assert.Equal("b.txt,222,b.txt,3,20", back["b.txt"].ToString());
        Directory.Delete(dir, true);
    }
}

public class TickTests
{
    /// <summary>
    /// Each call records the count and deltaTime it was given, so the assertions can compare whole
    /// call lists.
    /// </summary>
    class Counter : ITick, IRenderTick
    {
        public List<string> calls = new List<string>();
        public void Update(int count, float deltaTime) { calls.Add(count + ":" + deltaTime); }
    }

    [Fact]
    public void TicksRunInFixedUpdateLateUpdateAndUpdate()
    {
        EngineHost.Reset();
        // Reached before any scene component has woken, Inst makes one that runs its ticks.
        Counter early = new Counter();
        // This tick is registered through Inst before the real component exists, and it later ends
        // up running in step with the scene's TickMgr.
        TickMgr.Inst.AddTick(early);
        GameObject go = new GameObject("GameMain");
        TickMgr tick = go.AddComponent<TickMgr>();
        tick.Init();
        Assert.Same(tick, TickMgr.Inst);

        Counter fixedTick = new Counter(), late = new Counter(), render = new Counter();
        tick.AddTick(fixedTick);
        // fixedTick is added twice and early once, yet their call lists end up equal, so a
        // repeated AddTick does not make an object run twice.
        tick.AddTick(fixedTick);
        tick.AddLateUpdate(late);
        tick.AddRenderTick(render);
        // Adding null must not break the frames that follow.
        tick.AddTick(null);
        EngineHost.RunFrames(2);

        Assert.True(fixedTick.calls.Count >= 2);
        Assert.Equal(fixedTick.calls, early.calls);
        // Each fixed tick runs with count 1 and the fixed step, at least once per frame over the
        // two frames.
        Assert.All(fixedTick.calls, c => Assert.Equal("1:" + Time.fixedDeltaTime, c));
        // Late-update ticks run once per frame with count 1 and deltaTime 0.
        Assert.Equal(new[] { "1:0", "1:0" }, late.calls);
        Assert.Equal(2, render.calls.Count);
        // Render ticks get the whole number of fixed steps in the frame as count. For instance, a
        // 0.05 frame with a 0.02 step would give count 2.
        Assert.Equal((int)(Time.deltaTime / Time.fixedDeltaTime) + ":" + Time.deltaTime, render.calls[0]);

        tick.RemoveTick(fixedTick);
        tick.RemoveRenderTick(render);
        Assert.False(tick.Contains(fixedTick));
        Assert.False(tick.ContainsRenderTick(render));
        int before = fixedTick.calls.Count;
        EngineHost.RunFrames(1);
        Assert.Equal(before, fixedTick.calls.Count);
        // After removal, another frame adds no calls to either counter.
        Assert.Equal(2, render.calls.Count);
    }
}
