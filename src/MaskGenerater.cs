/*
 * Turns the five mask images into one colour-coded mask texture for a piece whose tab directions
 * are given by a PuzzleVO. generate walks every pixel, and getResultColor picks CYAN, BLUE, white
 * or the base colour from the mask covering that pixel and the tab direction on that side.
 */
using UnityEngine;

public class MaskGenerater
{
    public static Color CYAN = new Color(0f, 1f, 1f, 1);
    public static Color BLUE = new Color(0f, 0f, 1f, 1);

    public static Texture2D generate(PuzzleVO puzzleVO, Color[] baseColor, Color[] eastColor, Color[] southColor, Color[] westColor, Color[] northColor,int srcW,int srcH)
    {
        Texture2D tex = new Texture2D(srcW, srcH);
        Color[] color = new Color[baseColor.Length];

        // index = i + j × srcW matches the row layout of GetPixels, so all five arrays must hold
        // at least srcW × srcH entries; e.g. with srcW 100, pixel (5, 2) reads index 205.
        for (int i = 0; i < srcW; i++)
        {
            for (int j = 0; j < srcH; j++)
            {
                int index = i + j * srcW;
                Color bBase = baseColor[index];
                Color bEast = eastColor[index];
                Color bSouth = southColor[index];
                Color bWest = westColor[index];
                Color bNorth = northColor[index];
                // Pixels where no mask has any red are left at the array's default, transparent
                // black.
                if (bBase.r == 0 && bEast.r == 0 && bSouth.r == 0 && bWest.r == 0 && bNorth.r == 0)
                {
                    continue;
                }
                else if (bBase == bEast || bBase == bSouth || bBase == bWest || bBase == bNorth)
                {
                    // A black base pixel that equals some directional mask is drawn BLUE and skips
                    // the tab rule.
                    if (bBase == Color.black)
                    {
                        color[i + j * srcW] = BLUE;
                        continue;
                    }
                }
                // Only the first mask with zero red decides the pixel, checked east, south, west,
                // then north.
                if (bEast.r == 0)
                {
                    color[i + j * srcW] = getResultColor(bEast, bBase, puzzleVO.E);
                }
                else if (bSouth.r == 0)
                {
                    color[i + j * srcW] = getResultColor(bSouth, bBase, puzzleVO.S);
                }
                else if (bWest.r == 0)
                {
                    color[i + j * srcW] = getResultColor(bWest, bBase, puzzleVO.W);
                }
                else if (bNorth.r == 0)
                {
                    color[i + j * srcW] = getResultColor(bNorth, bBase, puzzleVO.N);
                }
                else
                {
                    color[i + j * srcW] = bBase;
                }
            }
        }

        tex.SetPixels(color);
        tex.Apply();
        color = null;
        return tex;
    }
    /// <summary>
    /// For direction 1 the pixel becomes CYAN (or BLUE where the base has red under a mask with
    /// zero green); for -1 it becomes white (or BLUE where the base has no red). Any other
    /// direction, such as 0, keeps the base colour.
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
