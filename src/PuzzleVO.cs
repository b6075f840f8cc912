/*
 * Holds a puzzle piece's grid position X, Y and four edge values, which all start at zero, and
 * prints those edges as text.
 */
using UnityEngine;

public class PuzzleVO
{
    //拼图块在行列中位置
    public int E;
    public int S; 
    public int W; 
    public int N; 
    public int X;
    public int Y;

    public PuzzleVO(int x, int y)
    {
        this.X = x;
        this.Y = y;
        this.E =0;
        this.S =0;
        this.W =0;
        this.N =0;
    }

    /// <summary>
    /// Lists edges clockwise from east (E, S, W, N), each tagged with an arrow.
    /// </summary>
    public string getOutPut()
    {
        return "{→：" + this.E + ",↓：" + this.S + ",←：" + this.W + ",↑：" + this.N + "}";
    }
}
