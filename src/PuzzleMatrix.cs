/*
 * Builds a row × col grid of PuzzleVO that holds the tab direction of each inner edge, so
 * neighbouring pieces fit. generate gives every cell the same east and south value, then sets each
 * west and north to the negation of the neighbour's east or south; doOutPut only logs the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class PuzzleMatrix
{
    public List<List<PuzzleVO>> dataMatrix;
    int _col;
    int _row;
    //拼图的凹槽方向
    int sliceEast;
    int sliceSouth;

    /// <summary>
    /// Arguments come column first, but dataMatrix is indexed [row][col].
    /// </summary>
    public PuzzleMatrix(int col, int row,int east,int south)
    {
        this._col = col;
        this._row = row;
        setESWN(east, south);
        generate();
    }

    private void setESWN(int east, int south)
    {
        this.sliceEast = east;
        this.sliceSouth = south;
    }

    public void doOutPut()
    {
        string result = string.Empty;
        for (int i = 0; i < this._row; i++)
        {
            for (int j = 0; j < this._col; j++)
            {
                result += dataMatrix[i][j].getOutPut();
            }
            result += "\n";
        }
        Debug.Log(result);
    }

    private void init()
    {
        this.dataMatrix = new List<List<PuzzleVO>>();
        for (int i = 0; i < this._row; i++)
        {
            List<PuzzleVO> row = new List<PuzzleVO>();
            for (int j = 0; j < this._col; j++)
            {
                PuzzleVO item = new PuzzleVO(j, i);
                row.Add(item);
            }
            this.dataMatrix.Add(row);
        }
    }

    private void generate()
    {
        if (this.dataMatrix == null)
        {
            this.init();
        }
        // Outer edges (last column's east, last row's south, first column's west, first row's
        // north) are never assigned here and keep whatever PuzzleVO's constructor sets.
        for (int i = 0; i < this._row - 1; i++)
        {
            List<PuzzleVO> row = this.dataMatrix[i];
            for (int j = 0; j < this._col - 1; j++)
            {
                row[j].E = this.sliceEast;
                row[j].S = this.sliceSouth;
            }
            row[this._col - 1].S = this.sliceSouth;
        }
        for (int j = 0; j < this._col - 1; j++)
        {
            this.dataMatrix[this._row - 1][j].E = this.sliceEast;
        }
        for (int l = 1; l < this._col; l++)
        {
            // Negation makes shared edges complementary: with east 1 and south -1, cell [0][0].E
            // is 1, so [0][1].W is -1 and [1][0].N is 1.
            this.dataMatrix[0][l].W = -this.dataMatrix[0][l - 1].E;
        }
        for (int k = 1; k < this._row; k++)
        {
            List<PuzzleVO> row = this.dataMatrix[k];
            List<PuzzleVO> rowAbove = this.dataMatrix[k - 1];
            row[0].N = 0 - rowAbove[0].S;
            for (int m = 1; m < this._col; m++)
            {
                row[m].N = -rowAbove[m].S;
                row[m].W = -row[m - 1].E;
            }
        }
    }
}
