/*
 * Helpers for finding UI objects under a GameObject by partial path. GetAllFindNames walks all
 * descendants recursively and records each one's path from the root as "/a/b", leaving out the
 * root's own name and duplicates. It then sorts the paths by length so shallower ones come first.
 * FindByName picks the first path in that list matching a '|' separated pattern and resolves it
 * with FindChild. The font property caches a loaded font named Arial.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameUITools
{
    /// <summary>
    /// 字体
    /// </summary>
    static Font _font;
    static GameObject _top;
    public static GameObject top
    {
        get
        {
            return _top;
        }
    }

    public static Font font
    {
        get
        {
            // The search runs only while no font is cached; if no font named Arial is loaded, the
            // result stays null and the search repeats on the next read.
            if (_font == null)
            {
                Font[] fonts = Resources.FindObjectsOfTypeAll<Font>();
                foreach (Font f in fonts)
                {
                    if (f.name == "Arial")
                    {
                        _font = f;
                        break;
                    }
                }
            }
            return _font;
        }
    }


    /// <summary>
    /// 获取所有路径名称 /name/name/
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static List<string> GetAllFindNames(GameObject go)
    {
        List<string> names = new List<string>();
        GetFindNames(names, go, string.Empty, true);
        names.Sort(OnSortFindName);
        return names;
    }

    public static void AddChild(GameObject parent, GameObject go)
    {
        go.transform.parent = parent.transform;
        // The child takes the parent's local scale, not a unit scale.
        go.transform.localScale = parent.transform.localScale;
    }

    static int OnSortFindName(string x, string y)
    {
        // Shorter strings sort first; equal lengths compare as 0, and List.Sort isn't stable, so
        // their relative order isn't guaranteed.
        if (y.Length < x.Length)
        {
            return 1;
        }
        else if (y.Length > x.Length)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// 获取所有子路径
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    static void GetFindNames(List<string> names, GameObject go, string prefix, bool isSelf = false)
    {
        // isSelf is true only for the first call, so the root isn't listed and paths start at its
        // children, e.g. child b of child a gives "/a/b".
        if (isSelf == false)
        {
            prefix += "/" + go.name;
            // Siblings with the same name produce a single path entry.
            if (!names.Contains(prefix))
            {
                names.Add(prefix);
            }
        }

        int len = go.transform.childCount;
        if (len == 0)
        {
            return;
        }

        for (int i = 0; i < len; i++)
        {
            GameObject child = go.transform.GetChild(i).gameObject;
            GetFindNames(names, child, prefix);
        }
    }

    /// <summary>
    /// -- name1|name2|name3@B for a/b/c
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="names"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static GameObject FindByName(GameObject tag, List<string> names, string name)
    {
        string path = string.Empty;
        // Example: "Panel|Btn" matches "/Root/Panel/Btn" because it ends with "/Btn" and contains
        // "Panel"; earlier parts are plain substring tests, so they also match inside longer
        // names.
        string[] parts = name.Split('|');
        string endsWithName = "/" + parts[parts.Length - 1];
        foreach (string candidate in names)
        {
            if (candidate.EndsWith(endsWithName) == false)
            {
                continue;
            }
            bool isPath = true;
            foreach (string part in parts)
            {
                if (candidate.IndexOf(part) == -1)
                {
                    isPath = false;
                    break;
                }
            }
            if (isPath)
            {
                path = candidate;
                // names is sorted shortest first, so the shallowest match wins.
                break;
            }
        }

        // path stays empty when nothing matched; otherwise its leading slash is removed to give a
        // path relative to tag for Transform.FindChild.
        if (path.Length > 1)
        {
            return FindChild(tag, path.Substring(1));
        }
        return null;
    }

    /// <summary>
    /// 从go节点下面 查找name节点
    /// null表示未找到
    /// </summary>
    /// <param name="go">父结点</param>
    /// <param name="name">要查到的节点名</param>
    /// <returns></returns>
    public static GameObject FindChild(GameObject tag, string name)
    {
        if (tag == null)
        {
            return null;
        }

        Transform lTransform = tag.transform.FindChild(name);
        return (lTransform != null) ? lTransform.gameObject : null;
    }

    public static T FindChild<T>(GameObject tag, string name) where T : Component
    {
        GameObject go = FindChild(tag, name);
        if (go == null)
        {
            return default(T);
        }
        T comp = go.GetComponent<T>();
        // A found object without T gets one added, so the result is non-null whenever the child
        // exists.
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }
}
