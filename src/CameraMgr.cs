/*
 * Drives the device cameras as WebCamTextures shown on a UI transform, and turns the live frame
 * into a square, upright photo. Init must run first: it builds one texture per facing and picks
 * the front one when present. StartCamera, ChangeCamera and ReStartCamera all go through
 * SelectCamera, which rotates the preview transform, sizes it and stops the other camera. Starting
 * and switching run as coroutines on the MonoBehaviour given to Init, retrying once a second while
 * the texture has no real dimensions yet. TakePhoto undoes the preview rotation on the transform,
 * crops the frame to a centered square with ResizeCanvas and rotates its pixels with Rotate.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using LuaInterface;
using UnityEngine;

public class CameraMgr
{
    private static CameraMgr _inst;

    private MonoBehaviour ticker;


    private WebCamDevice[] devices;

    /// <summary>
    /// Degrees the preview transform is currently turned about its forward axis. SelectCamera
    /// applies only the difference from this value, and TakePhoto turns it back and resets it to 0.
    /// </summary>
    private int angle;

    private int flipAngle;

    int backFlipAngle;

    int frontFlipAngle;

    private bool isFrontFacing = true;

    /// <summary>
    /// Preview rotations SelectCamera uses for each facing: 90 for the front camera and 270 for the
    /// back one.
    /// </summary>
    int frontAngle = 90;

    int backAngle = 270;

    /// <summary>
    /// Remaining one-second retries for DoChangeToFront, DoChangeToBack and DoStartCamera. Each
    /// entry point resets its counter to 3 before starting its coroutine.
    /// </summary>
    int frontCheckTime = 3;

    int backCheckTime = 3;

    int currentCheckTime = 3;

    WebCamTexture frontWebCamTexture;

    WebCamTexture backWebCamTexture;

    WebCamTexture currentWebCamTexture;

    public static CameraMgr Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new CameraMgr();
            }
            return _inst;
        }
    }

    public CameraMgr()
    {
    }

    /// <summary>
    /// Must be called before any other method, because ticker runs every coroutine and the textures
    /// are created only here.
    /// </summary>
    public void Init(MonoBehaviour itick)
    {
        ticker = itick;

        devices = WebCamTexture.devices;

        // If several devices share a facing, the later one in the list replaces the earlier
        // texture. With no devices, both textures stay null.
        for (int i = 0; i < devices.Length; i++)
        {
            if (devices[i].isFrontFacing)
            {
                frontWebCamTexture = new WebCamTexture(devices[i].name);
                frontWebCamTexture.requestedWidth = 1280;
                frontWebCamTexture.requestedHeight = 720;
            }
            else
            {
                backWebCamTexture = new WebCamTexture(devices[i].name);
                backWebCamTexture.requestedWidth = 1280;
                backWebCamTexture.requestedHeight = 720;
            }
        }

        // Front is preferred. With no front device the back texture becomes current, and
        // ChangeCamera then has nothing to switch to.
        if (frontWebCamTexture == null)
        {
            isFrontFacing = false;
            currentWebCamTexture = backWebCamTexture;
        }
        else
        {
            isFrontFacing = true;
            currentWebCamTexture = frontWebCamTexture;
        }
    }

    public void StartCamera(Transform trans, Action<UnityEngine.Object> callbackSuccess, Action callbackFail)
    {
        currentCheckTime = 3;
        ticker.StartCoroutine(DoStartCamera(trans, callbackSuccess, callbackFail));
    }

    IEnumerator DoStartCamera(Transform trans, Action<UnityEngine.Object> callbackSuccess, Action callbackFail)
    {

        // Waits for the permission prompt to finish before checking the result, so a refusal
        // reaches callbackFail.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);

        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            SelectCamera(trans);

            currentWebCamTexture.Play();

            //校验相机是否可用
            if (currentWebCamTexture.isPlaying)
            {
                // A width under 20 is taken to mean the camera is not delivering frames yet. With
                // the counter at 3 this allows up to three one-second waits; a width still under
                // 20 after that reaches callbackFail.
                if (currentWebCamTexture.width < 20 && currentCheckTime > 0)
                {
                    yield return new WaitForSeconds(1f);
                    currentCheckTime--;
                    // The retry is a fresh coroutine that repeats SelectCamera. Because angle
                    // already equals the target, the transform turns by 0 on that pass.
                    ticker.StartCoroutine(DoStartCamera(trans, callbackSuccess, callbackFail));
                }
                else if (currentWebCamTexture.width >= 20)
                {
                    var jingTouKuangRectTransform = (RectTransform)trans.Find("Kuang").gameObject.GetComponent("RectTransform");
                    // The child named Kuang becomes a square of the shorter side. For example, a
                    // 1280x720 frame gives 720x720, matching the crop TakePhoto makes.
                    int kuangSize = Math.Min(currentWebCamTexture.width, currentWebCamTexture.height);
                    jingTouKuangRectTransform.sizeDelta = new Vector2(kuangSize, kuangSize);
                    callbackSuccess(currentWebCamTexture);
                }
                else
                {
                    callbackFail();
                }
            }
            else
            {
                callbackFail();
            }
        }
        else
        {
            callbackFail();
        }
    }

    /// <summary>
    /// 生命周期之外的camera重启
    /// </summary>
    public void ReStartCamera(Transform trans, Action<UnityEngine.Object> callback)
    {
        // Skips the authorization and width checks, so the callback may receive a texture that is
        // not yet delivering frames.
        SelectCamera(trans);
        currentWebCamTexture.Play();
        callback(currentWebCamTexture);
    }

    public void ChangeCamera(Transform trans, Action<UnityEngine.Object> callback)
    {
        // Switches to the camera not currently selected, but only if its texture exists. Otherwise
        // nothing starts and the callback is not called.
        if (isFrontFacing && backWebCamTexture != null)
        {
            backCheckTime = 3;
            ticker.StartCoroutine(DoChangeToBack(trans, callback));
        }
        else if (frontWebCamTexture != null)
        {
            frontCheckTime = 3;
            ticker.StartCoroutine(DoChangeToFront(trans, callback));
        }
    }
    IEnumerator DoChangeToFront(Transform trans, Action<UnityEngine.Object> callback)
    {
        isFrontFacing = true;
        SelectCamera(trans);
        currentWebCamTexture.Play();
        // Unlike DoStartCamera there is no failure path: after three retries the callback gets the
        // texture whatever its width. DoChangeToBack works the same way.
        if (currentWebCamTexture.width < 20 && frontCheckTime > 0)
        {
            yield return new WaitForSeconds(1f);
            frontCheckTime--;
            ticker.StartCoroutine(DoChangeToFront(trans, callback));
        }
        else
        {
            callback(currentWebCamTexture);
        }
    }

    IEnumerator DoChangeToBack(Transform trans, Action<UnityEngine.Object> callback)
    {
        isFrontFacing = false;
        SelectCamera(trans);
        currentWebCamTexture.Play();
        if (currentWebCamTexture.width < 20 && backCheckTime > 0)
        {
            yield return new WaitForSeconds(1f);
            backCheckTime--;
            ticker.StartCoroutine(DoChangeToBack(trans, callback));
        }
        else
        {
            callback(currentWebCamTexture);
        }
    }

    public void TakePhoto(Transform trans, Action<UnityEngine.Object> callback)
    {

        // Undoes the preview rotation, so the transform is back in its unrotated pose before the
        // next SelectCamera.
        trans.Rotate(Vector3.forward * (-angle));
        trans.Rotate(Vector3.up * (-flipAngle));

        Texture2D photo = new Texture2D(currentWebCamTexture.width, currentWebCamTexture.height);
        photo.SetPixels(currentWebCamTexture.GetPixels());

        int kuangSize = Math.Min(currentWebCamTexture.width, currentWebCamTexture.height);
        // Crops to a centered square of the shorter side, then rotates the pixels opposite to the
        // preview. Front angle 90 gives 270, back angle 270 gives 90, and 0 stays 0 through the
        // modulo.
        ResizeCanvas(photo, kuangSize, kuangSize);
        Rotate(photo, (360 - angle) % 360);
        photo.Apply();
        // Resetting to 0 makes the next SelectCamera apply the full facing angle, matching the
        // transform that was just turned back.
        angle = 0;
        flipAngle = 0;

        callback(photo);
    }

    void SetSize(Transform trans)
    {
        var jingTouRectTransform = (RectTransform)trans.gameObject.GetComponent("RectTransform");
        // Width and height are swapped from the 1280x720 request, which fits a preview turned by
        // 90 or 270 degrees.
        jingTouRectTransform.sizeDelta = new Vector2(720, 1280);
    }


    public void StopCamera()
    {
        StopCamera(currentWebCamTexture);
    }
    private void StopCamera(WebCamTexture cam)
    {
        if (cam != null)
        {
            cam.Stop();
        }
    }

    private void SelectCamera(Transform trans)
    {
        // Takes the back branch whenever the front texture is missing, even if isFrontFacing is
        // true. Rotation is relative: from angle 0 the front case turns by 90, and a repeat call
        // turns by 0.
        if (isFrontFacing && frontWebCamTexture != null)
        {

            trans.Rotate(Vector3.forward * (-angle + frontAngle));
            trans.Rotate(Vector3.right * (-flipAngle + frontFlipAngle));

            SetSize(trans);
            angle = frontAngle;
            flipAngle = frontFlipAngle;
            currentWebCamTexture = frontWebCamTexture;
            // Stopping the other texture leaves only one camera running.
            StopCamera(backWebCamTexture);
        }
        else
        {

            trans.Rotate(Vector3.forward * (-angle + backAngle));
            trans.Rotate(Vector3.right * (-flipAngle + backFlipAngle));

            SetSize(trans);
            angle = backAngle;
            flipAngle = backFlipAngle;
            currentWebCamTexture = backWebCamTexture;
            StopCamera(frontWebCamTexture);
        }
    }

    public void RotatePhoto(Texture2D texture)
    {
        Rotate(texture, angle);
    }
    /// <summary>
    /// Maps each source pixel's row-major index to its index in the rotated image. It then writes
    /// the new array back into the same texture, which is also the return value.
    /// </summary>
    public static Texture2D Rotate(Texture2D texture, int ang)
    {

        int width = texture.width;

        int height = texture.height;

        int originPos, newPos;

        Color32[] originPixels = texture.GetPixels32();

        Color32[] newPixels = new Color32[height * width];

        for (int y = 0; y < height; y++)
        {

            for (int x = 0; x < width; x++)
            {

                originPos = PositionTranslate(x, y, width, height, 0);

                newPos = PositionTranslate(x, y, width, height, ang);

                newPixels[newPos] = originPixels[originPos];
            }
        }

        // Quarter turns swap the dimensions, so the texture is resized to height by width before
        // the pixels are written.
        if (ang == 90 || ang == 270)
        {

            texture.Resize(height, width);
        }

        texture.SetPixels32(newPixels);

        texture.Apply();

        return texture;
    }

    private static int PositionTranslate(int x, int y, int width, int height, int angle)
    {

        if (angle == 0)
        {

            return y * width + x;

        }
        else if (angle == 90)
        {

            // For 90 the new image is height pixels wide: source column x becomes row width-1-x,
            // and row y becomes column y. For example, with width 4 and height 2, pixel (0,0)
            // lands at index 3*2+0 = 6.
            return (-x + width - 1) * height + y;

        }
        else if (angle == 180)
        {

            return (-y + height - 1) * width + (-x + width - 1);

        }
        else if (angle == 270)
        {

            return x * height + (-y + height - 1);

        }

        // Angles other than 0, 90, 180 and 270 map every pixel to index 0.
        return 0;

    }


    /// <summary>
    /// Replaces the texture's content with a canvas of the given size that holds the old image
    /// centered, and returns the new pixel array.
    /// </summary>
    public static Color32[] ResizeCanvas(Texture2D texture, int width, int height)
    {

        Color32[] pixels = ResizeCanvas(texture.GetPixels32(), texture.width, texture.height, width, height);

        texture.Resize(width, height);

        texture.SetPixels32(pixels);

        texture.Apply();

        return pixels;
    }

    private static Color32[] ResizeCanvas(IList<Color32> pixels, int oldWidth, int oldHeight, int width, int height)
    {

        Color32[] newPixels = new Color32[width * height];

        // Offsets of the old image inside the new canvas. They are negative when shrinking, which
        // crops equally from both sides: 1280 to 720 wide gives -280, so old columns 280 to 999
        // are kept.
        int start_x = (width - oldWidth) / 2;

        int start_y = (height - oldHeight) / 2;

        for (int y = 0; y < height; ++y)
        {

            int oldY = y - start_y;

            // Rows above the placed image are skipped, and the loop ends once it passes the
            // image's last row; columns are handled the same way. Canvas pixels the image does not
            // cover keep the default all-zero Color32.
            if (oldY < 0)
            {

                continue;

            }
            else if (oldY >= oldHeight)
            {

                break;

            }
            else
            {

                for (int x = 0; x < width; ++x)
                {

                    int oldX = x - start_x;

                    if (oldX < 0)
                    {

                        continue;

                    }
                    else if (oldX >= oldWidth)
                    {

                        break;

                    }
                    else
                    {

                        int oldIndex = ((oldY * oldWidth) + oldX);

                        int newIndex = (y * width + x);

                        newPixels[newIndex] = pixels[oldIndex];

                    }

                }

            }

        }

        return newPixels;
    }
}
