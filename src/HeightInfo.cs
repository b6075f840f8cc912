/*
 * Stores terrain heights sampled on a regular x-z grid and answers height queries by interpolating
 * between grid points. Each sample is keyed by packing its x index into the high 16 bits and its z
 * index into the low bits of one int. The list-based constructor writes this data as a binary file
 * into the asset folder. The byte[] constructor, used by GetHeightInfo, reads that same layout
 * back into the dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class HeightInfo
{
    private float xstep;
    private float zstep;
    private float xinvstep;
    private float zinvstep;
    private Vector3 origin;
    private string name;
    private Dictionary<int, float> heightMap = new Dictionary<int, float>();

    [ExecuteInEditMode]
    public HeightInfo(string name, List<int> xlist, List<int> zlist, List<float> ylist, float xstep, float zstep,
        Vector3 origin)
    {
        this.name = name;
        this.xstep = xstep;
        this.zstep = zstep;
        this.origin = origin;
        Serialization(xlist, zlist, ylist);
    }

    public HeightInfo(byte[] buffer)
    {
        this.Deserialize(buffer);
    }

    public static HeightInfo GetHeightInfo(string name)
    {
        byte[] data = FileHelper.ReadBytes("Height/" + name + ".txt");
        return new HeightInfo(data);
    }


    public Vector3 Origin
    {
        get { return this.origin; }
    }

    public float GetHeight(float x, float z)
    {
        x -= this.origin.x;
        z -= this.origin.z;
        float result = 0f;

        // Points before the origin on either axis have no grid cell, so they yield 0 after an
        // error is logged.
        if (x < 0 || z < 0)
        {
            Debug.LogError("获取高度的传入参数不在地形范围内。");
            return result;
        }

        x *= this.xinvstep;
        z *= this.zinvstep;

        int ix = Mathf.FloorToInt(x);
        int iz = Mathf.FloorToInt(z);

        int ix2 = ix + 1;
        int iz2 = iz;
        int ix3 = ix + 1;
        int iz3 = iz + 1;
        int ix4 = ix;

        int iz4 = iz + 1;
        // A packed key stays unique only while iz is below 65536; larger values would overlap the
        // bits of ix.
        int key1 = (ix << 16 | iz);
        int key2 = (ix2 << 16 | iz2);
        int key3 = (ix3 << 16 | iz3);
        int key4 = (ix4 << 16 | iz4);

        int cornerCount = 0;
        float h1, h2, h3, h4;
        float hsum = 0;

        if (this.heightMap.TryGetValue(key1, out h1))
        {
            hsum += h1;
            cornerCount++;
        }
        if (this.heightMap.TryGetValue(key2, out h2))
        {
            hsum += h2;
            cornerCount++;
        }
        if (this.heightMap.TryGetValue(key3, out h3))
        {
            hsum += h3;
            cornerCount++;
        }
        if (this.heightMap.TryGetValue(key4, out h4))
        {
            hsum += h4;
            cornerCount++;
        }
        // Bilinear blend of the four surrounding samples: with h1..h4 = 10, 20, 30, 40 and fx = fz
        // = 0.5, y1 = 15, y2 = 35 and the result is 25.
        if (cornerCount == 4)
        {
            //计算出此坐标在立方体中的百分比坐标
            float fx = (x - ix);
            float fz = (z - iz);
            //通过立方体四个角获取的高度差值算法获取坐标位置的高度
            float y1 = h1 * (1 - fx) + h2 * fx;
            float y2 = h4 * (1 - fx) + h3 * fx;
            result = y1 * (1 - fz) + y2 * fz;
            return result;
        }
        else if (cornerCount > 0)
        {
            // When only some corners exist, such as past the last sampled row, the height is the
            // plain average of those found; with none it stays 0.
            result = hsum / cornerCount;
        }
        else
        {
            return result;
        }

        result = hsum / cornerCount;

        return result;
    }


    /// <summary>
    /// Layout is five floats (xstep, zstep, origin x, y, z) and an int count, then count pairs of
    /// int key and float height, in the machine's byte order. Dictionary.Add throws if a key
    /// repeats.
    /// </summary>
    void Deserialize(byte[] data)
    {
        int pos = 0;
        this.xstep = BitConverter.ToSingle(data, pos);
        pos += 4;
        this.zstep = BitConverter.ToSingle(data, pos);
        pos += 4;
        // The inverse steps let GetHeight turn world offsets into grid units by multiplying, and a
        // zero step gives infinity.
        this.xinvstep = 1.0f / this.xstep;
        this.zinvstep = 1.0f / this.zstep;
        this.origin = Vector3.zero;
        this.origin.x = BitConverter.ToSingle(data, pos);
        pos += 4;
        this.origin.y = BitConverter.ToSingle(data, pos);
        pos += 4;
        this.origin.z = BitConverter.ToSingle(data, pos);
        pos += 4;
        int count = BitConverter.ToInt32(data, pos);
        pos += 4;

        for (int i = 0; i < count; i++)
        {
            int tmpKey = BitConverter.ToInt32(data, pos);
            pos += 4;
            float tmpY = BitConverter.ToSingle(data, pos);
            pos += 4;
            this.heightMap.Add(tmpKey, tmpY);
        }
    }

    [ExecuteInEditMode]
    private void Serialization(List<int> xlist, List<int> zlist, List<float> ylist)
    {
        int pos = 0;
        // The header is six 4-byte fields, plus 8 bytes per sample, so three samples make 48
        // bytes.
        int allLen = (4 + 4 + 4 + 4 + 4 + 4) + (4 + 4) * ylist.Count;
        byte[] buffer = new byte[allLen];
        Array.Copy(BitConverter.GetBytes(this.xstep), 0, buffer, pos, 4);
        pos += 4;
        Array.Copy(BitConverter.GetBytes(this.zstep), 0, buffer, pos, 4);
        pos += 4;
        Array.Copy(BitConverter.GetBytes(this.origin.x), 0, buffer, pos, 4);
        pos += 4;
        Array.Copy(BitConverter.GetBytes(this.origin.y), 0, buffer, pos, 4);
        pos += 4;
        Array.Copy(BitConverter.GetBytes(this.origin.z), 0, buffer, pos, 4);
        pos += 4;
        Array.Copy(BitConverter.GetBytes(ylist.Count), 0, buffer, pos, 4);
        pos += 4;

        // The three lists are read at the same index, so they must have equal length, while the
        // header count comes from ylist.
        for (int i = 0; i < xlist.Count; i++)
        {
            int xTmp = xlist[i];
            int zTmp = zlist[i];
            int key = xTmp << 16 | zTmp;
            float yTmp = ylist[i];
            Array.Copy(BitConverter.GetBytes(key), 0, buffer, pos, 4);
            pos += 4;
            Array.Copy(BitConverter.GetBytes(yTmp), 0, buffer, pos, 4);
            pos += 4;
        }

        // The file is named after name, which is not itself written into the buffer.
        string path = "Assets/ClientCfg/Height/" + this.name + ".txt";
        File.WriteAllBytes(path, buffer);
    }
}
