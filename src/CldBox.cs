/*
 * Axis-aligned box math for a tree of boxes: Merge wraps two boxes in one, Contain and Intersect
 * test how boxes overlap, and Select picks whichever of two child boxes has its center nearer a
 * given box.
 */
using System;
using UnityEngine;

// 节点所在的树
public enum StatusType
{
    Dynamic,
    Static,
}

// 轴对齐包围盒
public class CldBox
{
    public Vector3 min;
    public Vector3 max;

    public CldBox(Vector3 min, Vector3 max)
    {
        this.min = min;
        this.max = max;
    }

    /// <summary>
    /// Two nulls are equal and one null is not; otherwise Unity's Vector3 == compares the corners
    /// within a small tolerance.
    /// </summary>
    public static bool Equal(CldBox a, CldBox b)
    {
        if (a == null || b == null)
        {
            return a == b;
        }
        return a.min == b.min && a.max == b.max;
    }

    // 包含两个盒子的最小盒子
    public static CldBox Merge(CldBox a, CldBox b)
    {
        return new CldBox(Vector3.Min(a.min, b.min), Vector3.Max(a.max, b.max));
    }

    // 返回与o更接近的子节点下标: 0 为a, 1 为b
    public static int Select(CldBox o, CldBox a, CldBox b)
    {
        // Ties go to a, so the result is 0 when both distances match.
        return Proximity(o, a) <= Proximity(o, b) ? 0 : 1;
    }

    // a 完全包含 b
    public static bool Contain(CldBox a, CldBox b)
    {
        return a.min.x <= b.min.x && a.min.y <= b.min.y && a.min.z <= b.min.z
            && a.max.x >= b.max.x && a.max.y >= b.max.y && a.max.z >= b.max.z;
    }

    public static bool Intersect(CldBox a, CldBox b)
    {
        // Boxes whose faces only touch count as intersecting, since every test uses <= and >=.
        return a.min.x <= b.max.x && a.max.x >= b.min.x
            && a.min.y <= b.max.y && a.max.y >= b.min.y
            && a.min.z <= b.max.z && a.max.z >= b.min.z;
    }

    // 中心距离(曼哈顿)
    private static float Proximity(CldBox a, CldBox b)
    {
        // Sums min and max instead of halving them, so the result is twice the center distance;
        // Select only compares, so the scale does not matter. Example: x ranges [0,2] and [4,6]
        // give |2-10| = 8, twice the center gap of 4.
        Vector3 d = (a.min + a.max) - (b.min + b.max);
        return Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.z);
    }
}
