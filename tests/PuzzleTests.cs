/*
 * Drives the puzzle slicer with small synthetic textures and checks every pixel it produces. Each
 * source pixel encodes its own coordinates, so Origin can recover from any piece pixel where in
 * the source that piece was cut. The five 12x12 masks are drawn from Region, so Check knows for
 * each pixel whether the core, a tab or the outside should show. Build lays out the objects, Run
 * slices and waits for the end event, and Piece fetches a piece's texture for Check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests
{
    // Masks of 12x12 for pieces 8 apart: core [2,10), one 2-pixel tab on each side; black outside,
    // green where a mask takes the pixel, red where it leaves it to the next mask.
    const int M = 12, Space = 8, Row = 2, Col = 3, SrcW = 48;
    static readonly Color32 Black = new Color32(0, 0, 0, 255), Green = new Color32(0, 255, 0, 255), Red = new Color32(255, 0, 0, 255);

    /// <summary>
    /// Tabs are the 2x2 squares just past the core's edges on its middle lines. For example, (11,5)
    /// is 'E', (6,1) is 'S', and both (0,0) and (11,11) are 'O'.
    /// </summary>
    static char Region(int x, int y)
    {
        if (x >= 2 && x < 10 && y >= 2 && y < 10) return 'C';
        bool midX = x >= 5 && x < 7, midY = y >= 5 && y < 7;
        if (midY && x >= 10) return 'E';
        if (midY && x < 2) return 'W';
        if (midX && y >= 10) return 'N';
        if (midX && y < 2) return 'S';
        return 'O';
    }

    static Texture2D Tex(int w, int h, Func<int, int, Color32> f)
    {
        Color32[] px = new Color32[w * h];
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
                px[x + y * w] = f(x, y);
        Texture2D t = new Texture2D(w, h);
        t.SetPixels32(px);
        t.Apply();
        return t;
    }

    static Texture2D Mask(char side)
    {
        return Tex(M, M, (x, y) =>
        {
            char r = Region(x, y);
            if (r == 'O') return Black;
            if (side == 'C') return r == 'C' ? Green : Black;
            return r == side ? Green : Red;
        });
    }

    // Each source pixel names its place: r = x, g = y low byte, b = 200 + y high byte.
    static Main Build()
    {
        GameObject panel = new GameObject("panel");
        panel.transform.SetParent(new GameObject("ui").transform);
        GameObject go = new GameObject("puzzle");
        go.transform.SetParent(panel.transform);
        // The source is 48x1024. For example, pixel (7,354) is coloured (7, 98, 201), since 354 &
        // 255 = 98 and 200 + (354 >> 8) = 201.
        Dictionary<string, Texture2D> texs = new Dictionary<string, Texture2D> {
            { "src", Tex(SrcW, 1024, (x, y) => new Color32((byte)x, (byte)(y & 255), (byte)(200 + (y >> 8)), 255)) },
            { "center", Mask('C') }, { "east", Mask('E') }, { "south", Mask('S') }, { "west", Mask('W') }, { "north", Mask('N') } };
        foreach (KeyValuePair<string, Texture2D> kv in texs)
        {
            GameObject c = new GameObject(kv.Key);
            c.transform.SetParent(go.transform);
            c.AddComponent<RawImage>().texture = kv.Value;
        }
        return go.AddComponent<Main>();
    }

    /// <summary>
    /// The count is taken before the wait, so one ended list can serve several runs, and three more
    /// frames run before the pieces are read.
    /// </summary>
    static Main Run(int seed, List<int> ended)
    {
        Main main = Build();
        main.AddEndEvent(() => ended.Add(seed));
        main.createSlice(Row, Col, seed, 1, 1, -1, 1, Space, 1);
        int before = ended.Count;
        EngineHost.RunUntil(() => ended.Count > before, 200);
        EngineHost.RunFrames(3);
        return main;
    }

    static Texture2D Piece(Main main, string name)
    {
        Transform t = main.transform.Find(name);
        Assert.NotNull(t.Find("touchImg").GetComponent<Image>());
        return (Texture2D)t.Find(name).GetComponent<RawImage>().texture;
    }

    /// <summary>
    /// The colour must be opaque. For example, colour (13, 104, 201) read at (6,6) gives (13 - 6,
    /// (201 - 200) * 256 + 104 - 6) = (7, 354).
    /// </summary>
    static (int, int) Origin(Color32 c, int x, int y)
    {
        Assert.Equal(255, c.a);
        return (c.r - x, (c.b - 200) * 256 + c.g - y);
    }

    // Checks every pixel against the piece's edges; returns where in the source the piece starts.
    static (int, int) Check(Texture2D tex, PuzzleVO vo)
    {
        // The origin comes from (6,6), which is always in the core. A flag of 1 must show the
        // source at that same origin, -1 must be transparent white, and anything else must be
        // opaque black.
        Assert.Equal(M, tex.width);
        Assert.Equal(M, tex.height);
        Color32[] px = tex.GetPixels32();
        (int, int) origin = Origin(px[6 + 6 * M], 6, 6);
        for (int y = 0; y < M; y++)
            for (int x = 0; x < M; x++)
            {
                char r = Region(x, y);
                int flag = r == 'C' ? 1 : r == 'E' ? vo.E : r == 'S' ? vo.S : r == 'W' ? vo.W : r == 'N' ? vo.N : 0;
                Color32 c = px[x + y * M];
                if (flag == 1) Assert.Equal(origin, Origin(c, x, y));
                else if (flag == -1) Assert.Equal((255, 255, 255, 0), (c.r, c.g, c.b, c.a));
                else Assert.Equal((0, 0, 0, 255), (c.r, c.g, c.b, c.a));
            }
        return origin;
    }

    [Fact]
    public void SliceBuildsPiecesAndErrorPieceFromTheMasks()
    {
        EngineHost.Reset();
        List<int> ended = new List<int>();
        Main main = Run(7, ended);
        Assert.Single(ended);
        Assert.Equal(7, main.transform.childCount);
        Assert.Equal("panel", main.transform.parent.name);

        PuzzleMatrix matrix = new PuzzleMatrix(Col, Row, 1, 1), errors = new PuzzleMatrix(Col, Row, -1, 1);
        // The seed picks the window: x in [0, 48 - 8 * 3.5), y in the top 670 rows less 8 * 2.5.
        UnityEngine.Random.seed = 7;
        // Reseeding with 7 repeats these two draws, and the expected origins rest on the slicer
        // drawing the same ranges in the same order.
        int offX = UnityEngine.Random.Range(0, SrcW - 28), offY = UnityEngine.Random.Range(0, 650);
        // Row i counts down in texture y, so slice_1_j sits 8 rows above slice_2_j. For example,
        // slice_1_2 starts at (offX + 8, offY + 362).
        for (int i = 0; i < Row; i++)
            for (int j = 0; j < Col; j++)
                Assert.Equal((offX + Space * j, offY + 354 + Space * (Row - 1 - i)),
                    Check(Piece(main, string.Format("slice_{0}_{1}", i + 1, j + 1)), matrix.dataMatrix[i][j]));

        Texture2D err = Piece(main, "error_1");
        (int ex, int ey) = Origin(err.GetPixels32()[6 + 6 * M], 6, 6);
        // This inverts the slice formula to find the cell the error piece copies. For example, ex
        // = offX + 16 gives column 2 and ey = offY + 354 gives row 1. The piece is then checked
        // against that cell in the -1 matrix.
        int col = (ex - offX) / Space, row = Row - 1 - (ey - offY - 354) / Space;
        Assert.Equal((ex, ey), Check(err, errors.dataMatrix[row][col]));

        main.DestroyRes();
        EngineHost.Frame();
        Assert.Equal(0, main.transform.childCount);
        Assert.True(err == null);
    }

    // Masks 3 wide and 2 high: every pixel stays in its place; a black pixel shared with a side mask is marked blue.
    [Fact]
    public void WideMasksKeepTheirPixelsAndMarkSharedBlackEdges()
    {
        const int w = 3, h = 2;
        Color[] bas = new Color[w * h], east = new Color[w * h], red = new Color[w * h];
        Color32[] expected = new Color32[w * h];
        for (int k = 0; k < w * h; k++) { bas[k] = expected[k] = new Color32(0, 255, (byte)(40 * k), 255); east[k] = red[k] = Red; }
        // Pixel 4 is (1,1), black in both the base and the east mask, so it must come out BLUE.
        // The other five must keep their base colours, whose blue channels run 0 to 200.
        bas[4] = east[4] = Black;
        expected[4] = MaskGenerater.BLUE;
        Assert.Equal(expected, MaskGenerater.generate(new PuzzleVO(0, 0), bas, east, red, red, red, w, h).GetPixels32());

        // The piece takes the source where the mask says; the source's window starts at row 1024 - 670.
        PuzzleGenerater gen = new PuzzleGenerater(1, 1, w, h);
        // The source is 356 rows tall, so the 3x2 piece at origin (0, 354) covers its top two
        // rows.
        gen.Init(Tex(w, 354 + h, (x, y) => new Color32((byte)x, (byte)(y & 255), (byte)(200 + (y >> 8)), 255)), bas, east, red, red, red);
        gen.SetMatrix(new PuzzleMatrix(1, 1, 1, 1));
        Color32[] piece = gen.generater(0, 0, 0, 0, 0, 0, Color.blue).GetPixels32();
        for (int k = 0; k < w * h; k++)
            if (k == 4) Assert.Equal(Black, piece[k]);
            else Assert.Equal((0, 354), Origin(piece[k], k % w, k / w));
    }

    [Fact]
    public void SameSeedGivesSamePieces()
    {
        EngineHost.Reset();
        List<int> ended = new List<int>();
        // Because Run counts from the list's current length, the second wait is not met by the
        // first run's entry.
        Main a = Run(11, ended), b = Run(11, ended);
        Assert.Equal(7, b.transform.childCount);
        for (int k = 0; k < a.transform.childCount; k++)
        {
            string name = a.transform.GetChild(k).name;
            Assert.Equal(Piece(a, name).GetPixels32(), Piece(b, name).GetPixels32());
        }
    }
}
