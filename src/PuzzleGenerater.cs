/*
 * Produces the texture of one puzzle piece by classifying each mask pixel the way MaskGenerater
 * does, then cutting it out, drawing it as outline or copying the matching pixel of the source
 * picture. Init must supply the source image and the five mask pixel arrays once. SetMatrix must
 * set the tab layout before each generater call, since the cell's PuzzleVO is read from it.
 */
using UnityEngine;

public class PuzzleGenerater
{
    Texture2D _srcImg;
    int _rowNum;
    int _srcW;
    int _srcH;
    Color[] srcPixels;
    Color[] bPixels;
    Color[] ePixels;
    Color[] sPixels;
    Color[] wPixels;
    Color[] nPixels;

    public static Color CYAN = new Color(0f, 1f, 1f, 1);
    public static Color BLUE = new Color(0f, 0f, 1f, 1);
    PuzzleMatrix _matrix;
    public PuzzleGenerater(int colNum, int rowNum, int srcW, int srcH)
    {
        _rowNum = rowNum;
        _srcW = srcW;
        _srcH = srcH;
    }

    public void Init(Texture2D srcImg,Color[] baseColor, Color[] eastColor, Color[] southColor, Color[] westColor, Color[] northColor)
    {
        _srcImg = srcImg;
        // Source pixels are read once here, so each piece only indexes into this array.
        srcPixels = srcImg.GetPixels();
        bPixels = baseColor;
        ePixels = eastColor;
        sPixels = southColor;
        wPixels = westColor;
        nPixels = northColor;
    }

    public void SetMatrix(PuzzleMatrix matrix)
    {
        this._matrix = matrix;
    }

    //将生成的图片按规则分成小块，制作拼图
    public Texture2D generater(int maskCol, int maskRow, int pixelWidthLength, int pixelHeightLength, int offsetX, int offsetY, Color compColor)
    {        
        int srcW = _srcW;
        int srcH = _srcH;
        Texture2D copyImg = new Texture2D(srcW, srcH);
        Color[] color = new Color[bPixels.Length];
        
        // dataMatrix is indexed row first, so maskRow picks the list and maskCol the entry.
        PuzzleVO curPuzzleVO = _matrix.dataMatrix[maskRow][maskCol];
        #region 
        for (int i = 0; i < srcW; i++)
        {
            for (int j = 0; j < srcH; j++)
            {
                
                int index = i + j * srcW;
                Color bBase = bPixels[index];
                Color bEast = ePixels[index];
                Color bSouth = sPixels[index];
                Color bWest = wPixels[index];
                Color bNorth = nPixels[index];
                // A black base pixel equal to any directional mask stays black and never takes
                // source colour.
                if (bBase == bEast || bBase == bSouth || bBase == bWest || bBase == bNorth)
                {
                    if (bBase == Color.black)
                    {     
                        color[i + j * srcW] = Color.black;
                        continue;
                    }
                }
                Color result;
                if (bEast.r == 0)
                {
                    result = getResultColor(bEast, bBase, curPuzzleVO.E);
                }
                else if (bSouth.r == 0)
                {
                    result = getResultColor(bSouth, bBase, curPuzzleVO.S);
                }
                else if (bWest.r == 0)
                {
                    result = getResultColor(bWest, bBase, curPuzzleVO.W);
                }
                else if (bNorth.r == 0)
                {
                    result = getResultColor(bNorth, bBase, curPuzzleVO.N);
                }
                else
                {
                    result = bBase;
                }
                // With compColor blue, as Main passes: white results have red 1 and become
                // transparent. BLUE results match both red and green and become black. CYAN
                // matches red but not green, so only CYAN pixels take the source picture.
                if (result.r != compColor.r)
                {
                    color[i + j * srcW] = new Color(1f, 1f, 1f, 0f);
                }
                else if (result.g == compColor.g)
                {
                    color[i + j * srcW] = Color.black;
                }
                else
                {
                    // Source coordinates shift by whole cell widths plus the random offset; e.g.
                    // space 200, maskCol 1, i 5, offsetX 20 gives posX 225. Rows count from the
                    // top, so (_rowNum − maskRow − 1) turns them into the bottom-up y of the
                    // texture, and the constant terms shift every row alike; posIndex must stay
                    // inside the source image.
                    int posX = pixelWidthLength * maskCol + i + offsetX;
                    int posY = pixelHeightLength * (_rowNum - maskRow - 1) + j+offsetY + 1024-670;
                    int posIndex = posX + posY * _srcImg.width;
                    color[i + j * srcW] = srcPixels[posIndex];
                }
               
            }
        }
        #endregion
        copyImg.SetPixels(color);
        color = null;
        return copyImg;
    }

    /// <summary>
    /// Same rule as MaskGenerater.getResultColor: direction 1 gives CYAN, -1 gives white, BLUE
    /// appears under zero-green masks where the base colour decides, and other directions keep the
    /// base colour.
    /// </summary>
    private static Color getResultColor(Color maskColor, Color srcColor, int direction)
    {
        Color color;
        if (maskColor.g == 0)
        {
            switch (direction)
            {
                case 1:
                    if (srcColor.r == 0)
                    {
                        color = CYAN;
                    }
                    else
                    {
                        color = BLUE;
                    }
                    break;
                case -1:
                    if (srcColor.r == 0)
                    {
                        color = BLUE;
                    }
                    else
                    {
                        color = Color.white;
                    }
                    break;
                default:
                    color = srcColor;
                    break;
            }
        }
        else
        {
            switch (direction)
            {
                case 1:
                    color = CYAN;
                    break;
                case -1:
                    color = Color.white;
                    break;
                default:
                    color = srcColor;
                    break;
            }
        }



        return color;
    }
}
