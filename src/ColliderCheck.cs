/*
 * Keeps two binary bounding-box trees, one for static and one for dynamic entries. Each leaf holds
 * a caller's data object and CldBox, and each internal node holds the merge of its two children's
 * boxes. InsertLeaf descends by CldBox.Select, pairs the new leaf with the leaf it reaches under a
 * new internal node, and refits ancestors upward; RemoveLeaf splices the sibling into the parent's
 * slot. Remove and Update only queue nodes, and UpdateAll later applies removals, then
 * reinsertions. GetCldList gathers leaves of both trees intersecting a query box, ordered by
 * getTime along a direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 碰撞体 调度行为
public class ColliderCheck
{
    // 静态物体 树
    private CldCheckNode sroot;
    // 动态物体 树
    private CldCheckNode droot;

    // 可回收节点
    List<CldCheckNode> free;
    // 脏节点 可优化调整
    List<CldCheckNode> dirty;

    // 分支节点个数
    private int leaves = 0;
    // debug
    public string name;

    public ColliderCheck(string name)
    {
        this.name = name;

        this.sroot = null;
        this.droot = null;
        this.free = new List<CldCheckNode>();
        this.dirty = new List<CldCheckNode>();
        this.leaves = 0;
    }

    // 查询插入 动态节点
    public CldCheckNode Insert(object data, CldBox v)
    {
        // A node counts as a leaf only when its data is non-null (IsLeaf), so data must not be
        // null or the node would be treated as internal.
        CldCheckNode leaf = CreateNode(null, data);
        leaf.stage = StatusType.Dynamic;
        leaf.volume = v;
        this.InsertLeaf(this.droot, leaf);
        return leaf;
    }
    // 查询插入 静态节点
    public CldCheckNode InsertStatic(object data, CldBox v)
    {
        CldCheckNode leaf = CreateNode(null, data);
        leaf.stage = StatusType.Static;
        leaf.volume = v;
        InsertLeaf(this.sroot, leaf);
        return leaf;
    }

    // 更新节点
    public void UpdateLeaf(CldCheckNode leaf, CldBox v)
    {
        // An unchanged box leaves the tree as is; otherwise the leaf is detached and reinserted
        // starting from the node RemoveLeaf returns, not from the tree root.
        if (CldBox.Equal(leaf.volume, v))
        {
            return;
        }
        CldCheckNode root = this.RemoveLeaf(leaf);
        leaf.volume = v;
        InsertLeaf(root, leaf);
    }

    /// <summary>
    /// Dynamic leaves are collected before static ones; the sort then orders all of them by
    /// ascending getTime, so the box reached first along dir comes first.
    /// </summary>
    public CldCheckNode[] GetCldList(CldBox v, Vector3 dir)
    {
        List<CldCheckNode> l = new List<CldCheckNode>();
        //查询对量大的地方可能有性能问题
        CollectCld(this.droot, v, dir, l);
        CollectCld(this.sroot, v, dir, l);
        if (l.Count > 1)
        {
            l.Sort((CldCheckNode x, CldCheckNode y) =>
            {
                float f = this.getTime(x.volume, v, dir) - this.getTime(y.volume, v, dir);
                if (f > 0.0f)
                    return 1;
                if (f < 0.0f)
                    return -1;
                return 0;
            });
        }
        return l.ToArray();
    }

    // 注销节点
    public CldCheckNode RemoveLeaf(CldCheckNode leaf)
    {
        // The tree to edit follows the leaf's stage; the leaf must be in that tree, since a
        // non-root leaf's parent link is read below.
        CldCheckNode root = leaf.stage == StatusType.Dynamic ? this.droot : this.sroot;
        // root节点
        if (leaf == root)
        {
            // A leaf that is the whole tree empties it, and the null return tells InsertLeaf to
            // start a fresh tree.
            if (leaf.stage == StatusType.Dynamic) this.droot = null;
            if (leaf.stage == StatusType.Static) this.sroot = null;
            return null;
        }
        var parent = leaf.parent;
        var grandpa = parent.parent;
        // The sibling of the removed leaf; the parent node is dropped and the sibling takes its
        // place, so each internal node keeps two children.
        var uncle = parent.childs[1 - leaf.IndexOf()];

        // 返回值
        CldCheckNode ret = null;

        // 从杀死节点重新构建父节点
        if (grandpa != null)
        {
            grandpa.childs[parent.IndexOf()] = uncle;
            uncle.parent = grandpa;

            // 叔叔节点向根方向重建父节点的包围盒
            for (; grandpa != null; grandpa = grandpa.parent)
            {
                // Refitting stops at the first ancestor whose box doesn't change, because boxes
                // above it depend only on their children and can't change either.
                var oldvolume = grandpa.volume;
                grandpa.volume = CldBox.Merge(grandpa.childs[0].volume, grandpa.childs[1].volume);
                if (CldBox.Equal(oldvolume, grandpa.volume))
                {
                    break;
                }
            }
            // ret is the ancestor where refitting stopped, or the root if it reached the top;
            // UpdateLeaf and UpdateAll reinsert below it.
            ret = grandpa != null ? grandpa : root;
        }
        // 否则直接将叔叔节点提升为新的根节点
        else
        {
            // With no grandparent the parent was the root, so the sibling becomes the root of that
            // tree.
            ret = root = uncle;
            root.parent = null;
        }

        if (leaf.stage == StatusType.Dynamic) this.droot = root;
        else this.sroot = root;

        return ret;
    }

    // 创建节点
    private CldCheckNode CreateNode(CldCheckNode parent, object data)
    {
        // New nodes start without children; only a node made with data adds to leaves, and
        // internal nodes are made with null data.
        CldCheckNode node = new CldCheckNode();
        node.parent = parent;
        node.data = data;
        node.childs[0] = null;
        node.childs[1] = null;
        if (data != null)
        {
            ++this.leaves;
        }
        return node;
    }

    // 插入节点 没有就建一个新树
    private void InsertLeaf(CldCheckNode root, CldCheckNode leaf)
    {
        // An empty tree, or the null RemoveLeaf returns for a lone root, makes the leaf the root
        // of the tree its stage picks.
        if (root == null)
        {
            if (leaf.stage == StatusType.Dynamic) this.droot = leaf;
            if (leaf.stage == StatusType.Static) this.sroot = leaf;
            leaf.parent = null;
            return;
        }
        // 逐步向底层分支递进
        while (!(root.IsLeaf()))
        {
            // Select's result indexes the two-slot childs array, so it has to be 0 or 1.
            root = root.childs[CldBox.Select(leaf.volume, root.childs[0].volume, root.childs[1].volume)];
        }
        // The reached leaf gets a new internal parent holding it and the new leaf, and that parent
        // takes the reached leaf's old slot under grandpa.
        var grandpa = root.parent;
        // 根节点替换
        var node = CreateNode(grandpa, null);
        // 新根节点的包围盒为所有的其他叶子包围盒的和
        node.volume = CldBox.Merge(leaf.volume, root.volume);
        if (grandpa == null)
        {
            if (leaf.stage == StatusType.Dynamic) this.droot = node;
            if (leaf.stage == StatusType.Static) this.sroot = node;
        }
        else
        {
            grandpa.childs[root.IndexOf()] = node;
        }
        node.childs[0] = root;
        node.childs[1] = leaf;
        root.parent = node;
        leaf.parent = node;
        // leaf向根进行递归
        while (grandpa != null)
        {
            // Walking up stops once an ancestor already contains the box refitted below it, since
            // boxes higher up then cover it as well.
            if (CldBox.Contain(grandpa.volume, node.volume))
            {
                break;
            }
            grandpa.volume = CldBox.Merge(grandpa.childs[0].volume, grandpa.childs[1].volume);
            node = grandpa;
            grandpa = node.parent;
        }
    }
    // 收集查询对象-简单实现
    public void CollectCld(CldCheckNode root, CldBox v, Vector3 dir, List<CldCheckNode> list)
    {
        // cache
        List<CldCheckNode> l = new List<CldCheckNode>();

        // Depth-first walk with an explicit stack: an internal node's children are visited only
        // when its merged box intersects v, which prunes whole subtrees; dir isn't used here.
        if (root != null)
        {
            Stack<CldCheckNode> q = new Stack<CldCheckNode>();
            q.Push(root);
            do
            {
                var node = q.Pop();
                if (CldBox.Intersect(node.volume, v))
                {
                    if (node.IsInternal())
                    {
                        q.Push(node.childs[0]);
                        q.Push(node.childs[1]);
                    }
                    else
                    {
                        l.Add(node);
                    }
                }
            } while (q.Count > 0);
        }
        // Found leaves are appended to the caller's list, which GetCldList fills from both trees
        // in turn.
        if (l.Count > 0)
        {
            if (l.Count == 1)
            {
                list.Add(l[0]);
            }
            else
            {
                list.AddRange(l);
            }
        }
    }

    // 释放节点
    public void Remove(CldCheckNode node)
    {
        // Only queued: the leaf stays in its tree, and GetCldList still finds it, until UpdateAll
        // runs.
        free.Add(node);
    }

    // 更新节点 可以考虑稍晚
    public void Update(CldCheckNode node)
    {
        // UpdateAll reinserts the node with whatever volume it holds then, so the new box is set
        // on node.volume directly.
        dirty.Add(node);
    }

    // 梳理
    public void UpdateAll()
    {
        foreach (var v in free)
        {
            this.RemoveLeaf(v);
        }
        // A removed node that was also queued for update stays out of the tree.
        dirty.RemoveAll(free.Contains);
        free.Clear();
        foreach (var v in dirty)
        {
            // The node's box has already changed, so it is reinserted without UpdateLeaf's
            // unchanged-box check.
            this.InsertLeaf(this.RemoveLeaf(v), v);
        }
        dirty.Clear();
    }

    /// <summary>
    /// Per axis, takes the gap between the boxes (larger min minus smaller max) divided by that
    /// axis of dir, and returns the largest of these, never below 0. Example: s.x spans 5..6, m.x
    /// spans 0..1 and dir.x is 2, giving (5 - 1) / 2 = 2. Overlapping extents give a negative gap,
    /// which is clamped to 0, and zero axes of dir are skipped.
    /// </summary>
    float getTime(CldBox s, CldBox m, Vector3 dir)
    {
        float time = 0.0f;
        if (dir.x != 0)
        {
            time = Mathf.Max(
                0,
                (Mathf.Max(s.min.x, m.min.x) - Mathf.Min(s.max.x, m.max.x)) / dir.x);
        }
        if (dir.y != 0)
        {
            time = Mathf.Max(
                time,
                (Mathf.Max(s.min.y, m.min.y) - Mathf.Min(s.max.y, m.max.y)) / dir.y);
        }
        if (dir.z != 0)
        {
            time = Mathf.Max(
                time,
                (Mathf.Max(s.min.z, m.min.z) - Mathf.Min(s.max.z, m.max.z)) / dir.z);
        }
        return time;
    }
    //debugCldTree
    private void walk(ref string msg, CldCheckNode node, int depth)
    {
        if (node == null)
        {
            return;
        }
        if (node.IsLeaf())
        {
            var v = node.volume;
            for (var k = 0; k <= depth; k++)
            {
                msg += "  ";
            }
            msg += "<";
            msg += v.min.x + "," + v.min.y + "," + v.min.z + ") (" + v.max.x + "," + v.max.y + "," + v.max.z + ")";
            msg += "/>\n";
        }
        else
        {
            var v = node.childs[0].volume;
            for (var k = 0; k <= depth; k++)
            {
                msg += "  ";
            }
            msg += "<";
            msg += "name=\"left_tree\" volume=\"" + v.min.x + "," + v.min.y + "," + v.min.z + ") (";
            msg += v.max.x + "," + v.max.y + "," + v.max.z + ")";
            msg += "/>\n";
            walk(ref msg, node.childs[0], depth + 1);
            var v1 = node.childs[1].volume;
            for (var k1 = 0; k1 <= depth; k1++)
            {
                msg += "  ";
            }
            msg += "<";
            msg += "name=\"right_tree\" volume=\"" + v1.min.x + "," + v1.min.y + "," + v1.min.z + ") (";
            msg += v1.max.x + "," + v1.max.y + "," + v1.max.z + ")";
            msg += "/>\n";
            walk(ref msg, node.childs[1], depth + 1);
        }
    }
    /// <summary>
    /// Builds XML-like text of both trees, dynamic first, indenting each level by two more spaces,
    /// then logs it as an error and returns it.
    /// </summary>
    public string debugCldTree()
    {
        string msg = string.Empty;
        msg += "<tree>\n";
        walk(ref msg, droot, 0);
        walk(ref msg, sroot, 0);
        msg += "<tree/>\n";
        Debug.LogError(msg);
        return msg;
    }
}

/// <summary>
/// Tree node: a leaf has data, while an internal node has null data and two children whose merged
/// boxes form its volume.
/// </summary>
public class CldCheckNode
{
    public CldBox volume;
    public CldCheckNode parent;
    public CldCheckNode[] childs;
    public System.Object data;
    public StatusType stage;

    public CldCheckNode()
    {
        this.volume = null;
        this.parent = null;
        this.childs = new CldCheckNode[2];
        this.data = null;
        stage = StatusType.Dynamic;
    }
    public bool IsLeaf()
    {
        return this.data != null;
    }
    public bool IsInternal()
    {
        return !(this.IsLeaf());
    }
    /// <summary>
    /// Needs a parent; a node in slot 1 reports 1, and any other node reports 0.
    /// </summary>
    public int IndexOf()
    {
        return this.parent.childs[1] == this ? 1 : 0;
    }
};
