/*
 * Cuts a picture into a grid of puzzle pieces inside a coroutine and builds UI objects for each
 * piece, plus alternate pieces for a few randomly chosen cells. createSlice stores the grid size,
 * tab directions, piece spacing and seed, then starts sliceThread. sliceThread reads the source
 * image and five mask images from child RawImages. It asks PuzzleGenerater for one texture per
 * cell under the normal PuzzleMatrix and, for marked cells, another under the error PuzzleMatrix.
 * When all objects exist it hides itself, removes the source children and fires endEvent;
 * DestroyRes later frees the pieces and textures it made.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class Main : MonoBehaviour
{
    /// <summary>
    /// Invoked once at the end of sliceThread without a null check, so AddEndEvent must be called
    /// before generation finishes.
    /// </summary>
    Action endEvent = null;

    int _row = 2;
    int _col = 3;
    int _east;
    int _south;
    int _eastError;
    int _southError;
    int _errorCnt;
    GameObject[] piecesObjArray;
    GameObject[] errorObjArray;
    Texture2D[] combindTexture;
    Transform originalParent;
    int _offsetWidth;
    int _offsetHeight;
    int _space;

    /// <summary>
    /// Only valid after sliceThread has allocated all three arrays; it destroys every piece object,
    /// every alternate object and all 2 × row × col textures.
    /// </summary>
    public void DestroyRes()
    {
        foreach(GameObject obj in piecesObjArray)
        {
            Destroy(obj);
        }
        foreach(GameObject errObj in errorObjArray)
        {
            Destroy(errObj);
        }
        foreach (Texture2D arrayTexture in combindTexture)
        {
            Destroy(arrayTexture);
        }
        GC.Collect();
    }

    public void AddEndEvent(Action func)
    {
        endEvent += func;
    }

    int getRandom()
    {
        int sign = 0;
        while(sign == 0)
        {
            sign = UnityEngine.Random.Range(-1, 2);
        }
        return sign;
    }

    public void createSlice(int iRow, int iCol, int seed, int e, int s, int eError, int sError, int space, int errorCnt)
    {
        this._row = iRow;
        this._col = iCol;
      
        // Seeding the global Random here makes the offsets and the choice of error cells repeat
        // for the same seed.
        UnityEngine.Random.seed = seed;
        this._east = e;
        this._south = s;
        this._eastError = eError;
        this._southError = sError;
        // The parent is remembered because sliceThread moves this object up one level while it
        // works and moves it back at the end.
        this.originalParent = this.transform.parent;
        this._space = space;
        this._errorCnt = errorCnt;
        StartCoroutine(sliceThread());
    }
    IEnumerator sliceThread()
    {
        this.transform.SetParent(this.transform.parent.parent);
        PuzzleMatrix matrix = new PuzzleMatrix(_col, _row, _east, _south);
        PuzzleMatrix errorMatrix = new PuzzleMatrix(_col, _row, _eastError, _southError);

        this.piecesObjArray = new GameObject[_col * _row];
        this.errorObjArray = new GameObject[_col * _row];

        Texture2D srcImg = (Texture2D)this.transform.Find("src").GetComponent<RawImage>().texture;
        Texture2D baseTexture = (Texture2D)this.transform.Find("center").GetComponent<RawImage>().texture;
        Texture2D eTexture = (Texture2D)this.transform.Find("east").GetComponent<RawImage>().texture;
        Texture2D sTexture = (Texture2D)this.transform.Find("south").GetComponent<RawImage>().texture;
        Texture2D wTexture = (Texture2D)this.transform.Find("west").GetComponent<RawImage>().texture;
        Texture2D nTexture = (Texture2D)this.transform.Find("north").GetComponent<RawImage>().texture;

        int i, j;
          // The offset leaves room for a window of (col + 0.5) × space pixels; e.g. a 1024-wide
          // source with space 200 and 3 columns gives 1024 − 700 = 324, so _offsetWidth is 0..323,
          // since the int Range excludes its maximum.
          _offsetWidth = UnityEngine.Random.Range(0, srcImg.width - (int)(_space * (this._col + 0.5)));
         _offsetHeight = UnityEngine.Random.Range(0, 670 - (int)(_space * (this._row + 0.5)));

        Color[] baseColor = baseTexture.GetPixels();
        Color[] eastColor = eTexture.GetPixels();
        Color[] southColor = sTexture.GetPixels();
        Color[] westColor = wTexture.GetPixels();
        Color[] northColor = nTexture.GetPixels();

        int srcW = baseTexture.width;
        int srcH = baseTexture.height;

        PuzzleGenerater puzzleGenerater = new PuzzleGenerater(_col, _row, srcW, srcH);
        puzzleGenerater.Init(srcImg, baseColor, eastColor, southColor, westColor, northColor);

        // Marks _errorCnt distinct cells with 1; the loop only ends once that many different cells
        // are hit, so errorCnt must not exceed row × col.
        int[,] errorArr = new int[_row, _col];
        int cnt = 0;
        while (cnt < _errorCnt)
        {
            int row = UnityEngine.Random.Range(0, _row);
            int col = UnityEngine.Random.Range(0, _col);
            if (errorArr[row, col] == 0)
            {
                errorArr[row, col] = 1;
                cnt++;
            }
        }
        // The first row × col entries hold the normal pieces in row-major order; entry (i + row) ×
        // col + j holds the alternate piece for cell (i, j), which is allocated for every cell but
        // filled only for marked ones.
        this.combindTexture = new Texture2D[_row * _col * 2];
        for (i = 0; i < _row; i++)
        {
            for (j = 0; j < _col; j++)
            {
                this.combindTexture[i * _col + j] = new Texture2D(srcW, srcH);
                this.combindTexture[(i + _row) * _col + j] = new Texture2D(srcW, srcH);
                puzzleGenerater.SetMatrix(matrix);
                // Arguments go column first, then row; the yield after each generation spreads the
                // per-pixel work across frames.
                Texture2D puzzleTexture = puzzleGenerater.generater(j, i, _space, _space, _offsetWidth, _offsetHeight, Color.blue);
                yield return 0;
                int width = puzzleTexture.width;
                int height = puzzleTexture.height;
                this.combindTexture[i * _col + j].SetPixels(0, 0, width, height, puzzleTexture.GetPixels());
                this.combindTexture[i * _col + j].Apply();
     
                // The intermediate texture is destroyed once its pixels are copied into the stored
                // one.
                Destroy(puzzleTexture);

                if (errorArr[i, j] == 1)
                {
                    puzzleGenerater.SetMatrix(errorMatrix);
                    Texture2D puzzleErrorTexture = puzzleGenerater.generater(j, i, _space, _space, _offsetWidth, _offsetHeight, Color.blue);
                    yield return 0;
                    this.combindTexture[(i + _row) * _col + j].SetPixels(0, 0, width, height, puzzleErrorTexture.GetPixels());
                    this.combindTexture[(i + _row) * _col + j].Apply();
                    yield return 0;
                    Destroy(puzzleErrorTexture);
                }
            }
        }
        baseColor = null;
        eastColor = null;
        southColor = null;
        westColor = null;
        northColor = null;

        matrix = null;
        errorMatrix = null;
        for (i = 0; i < _row; i++)
        {
            for (j = 0; j < _col; j++)
            {
                // Each piece is an empty RectTransform holding a fully transparent space × space
                // Image, which gives a hit area without drawing anything, and a RawImage showing
                // the piece at its texture's native size.
                this.piecesObjArray[i * _col + j] = new GameObject();
                piecesObjArray[i * _col + j].AddComponent<RectTransform>();
                GameObject touchImg = new GameObject();
                touchImg.transform.name = "touchImg";
                Image img = touchImg.AddComponent<Image>();
                img.color = new Color(1f, 1f, 1f, 0f);
                img.rectTransform.sizeDelta = new Vector2(_space, _space);
                touchImg.transform.SetParent(piecesObjArray[i * _col + j].transform);
                GameObject go = new GameObject();
                RawImage rawImage = go.AddComponent<RawImage>();
                // Names are 1-based, so cell (0, 2) becomes slice_1_3.
                string sliceName = string.Format("slice_{0}_{1}", i + 1, j + 1);
                this.piecesObjArray[i * _col + j].transform.name = sliceName;
                go.transform.name = sliceName;
                this.piecesObjArray[i * _col + j].transform.SetParent(this.transform);
                go.transform.SetParent(this.piecesObjArray[i * _col + j].transform);
                rawImage.texture = this.combindTexture[i * _col + j];
                rawImage.SetNativeSize();
                this.piecesObjArray[i * _col + j].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                if (errorArr[i, j] == 1)
                {
                    this.errorObjArray[i * _col + j] = new GameObject();
                    errorObjArray[i * _col + j].AddComponent<RectTransform>();
                    GameObject touchErrorImg = new GameObject();
                    touchErrorImg.transform.name = "touchImg";
                    Image errorImg = touchErrorImg.AddComponent<Image>();
                    errorImg.color = new Color(1f, 1f, 1f, 0f);
                    errorImg.rectTransform.sizeDelta = new Vector2(_space, _space);
                    errorImg.transform.SetParent(errorObjArray[i * _col + j].transform);
                    GameObject errorGo = new GameObject();
                    RawImage errorImage = errorGo.AddComponent<RawImage>();
                    // cnt equals _errorCnt after the marking loop and counts down here, so with 3
                    // marked cells the names run error_3, error_2, error_1 in scan order.
                    var errorName = string.Format("error_{0}", cnt--);
                    this.errorObjArray[i * _col + j].transform.name = errorName;
                    errorGo.transform.name = errorName;
                    this.errorObjArray[i * _col + j].transform.SetParent(this.transform);
                    errorGo.transform.SetParent(this.errorObjArray[i * _col + j].transform);
                    errorImage.texture = this.combindTexture[(i + _row) * _col + j];
                    errorImage.SetNativeSize();
                    this.errorObjArray[i * _col + j].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }
                yield return 0;
            }
        }
        yield return 0;
        // The object is put back under its original parent and deactivated before the source and
        // mask children are destroyed and the listeners are called.
        this.transform.SetParent(this.originalParent);
        this.gameObject.SetActive(false);

        Destroy(this.gameObject.transform.Find("src").gameObject);
        Destroy(this.gameObject.transform.Find("center").gameObject);
        Destroy(this.gameObject.transform.Find("east").gameObject);
        Destroy(this.gameObject.transform.Find("south").gameObject);
        Destroy(this.gameObject.transform.Find("west").gameObject);
        Destroy(this.gameObject.transform.Find("north").gameObject);
        endEvent();
        
    }
}
