/*
 * Drives three camera effects: a slow-motion kill cam that zooms toward a body part and back out,
 * a screen shake that can overlap itself, and a white flash that fades away. The kill cam runs as
 * two repeating invokes, zoom-in and then zoom-out. Both share isEnded, the saved camera position
 * and the border object, and the cam also changes Time.timeScale.
 */
using System.Collections;
using UnityEngine;

public class CameraController : Singleton<CameraController>
{
    private Vector3 originalCameraPosition;
    private Vector3 initCameraPosition;
    private float originalSize;
    private BodyPart zoomBodyPart;
    public Camera camToMod;
    public tk2dSprite darkBorder;

    //variables for the Kill Cam

    [Header("Kill Cam Variables")]
    public tk2dSprite whiteScreenPrefab;
    private tk2dSprite whiteScreen;
    private Color transparencyColor;
    [Header("Kill Cam Variables")]
    public float timeTilReset = 2.0f;
    public float timePerZoom = 0.001f;
    public float zoomInSpeed = 0.005f;
    public float zoomOutSpeed = 0.05f;
    public float slowDownRate = 0.5f;
    public float chanceOfKillCam = 0.5f;
    /// <summary>
    /// Replaced by the camera's actual size in Start; the zoom-in stops at endSize and the zoom-out
    /// returns to initSize.
    /// </summary>
    private float initSize = 5;
    private float endSize = 3;
    public float fadeTime = 1f;

    /// <summary>
    /// Counts running Shake coroutines. The first one saves the camera position, and the last to
    /// finish puts it back.
    /// </summary>
    private int isShaking = 0;

    private Vector3 originalCamPos;

    private GameObject focusBorder;

    private float initClampX;
    private float initClampY;

    bool isEnded = false;
    public void Start()
    {
        if (camToMod == null)
        {
            camToMod = Camera.main;
        }
        initCameraPosition = camToMod.transform.position;
        // Records the starting size that KillCamZoomOut restores.
        initSize = camToMod.orthographicSize;
    }

    public void ActivateKillCam(BodyPart bodyPartZoom)
    {
        // Skipped with more than one player, during a finisher, or when Random.value exceeds
        // chanceOfKillCam; at 0.5, about half of the calls go ahead.
        if (MultiplayerController.instance.playerCount > 1 ||
            Singleton<FinisherController>.instance.isDoingFinisherSequence ||
            Random.value > chanceOfKillCam)
        {
            return;
        }

        isEnded = false;

        focusBorder = Instantiate(darkBorder.gameObject);
        // Parenting the border to the camera keeps it in view throughout the zoom.
        focusBorder.transform.parent = camToMod.transform;

        zoomBodyPart = bodyPartZoom;
        originalCameraPosition = camToMod.transform.position;
        originalSize = camToMod.orthographicSize;

        InvokeRepeating("KillCamZoomIn", 0, timePerZoom);

        // Slows game time for the zoom-in; it is set back to 1 when the zoom-in ends.
        Time.timeScale = slowDownRate;
    }

    void KillCamZoomIn()
    {
        // curVal is 1 at initSize and 0 at endSize. For example, with 5 and 3 a size of 4 gives
        // 0.5, allowing 1.75 across and 1 up. The camera can follow the body part further from
        // centre the deeper it zooms.
        float curVal = (camToMod.orthographicSize - endSize) / (initSize - endSize);
        float maxWidth = Mathf.Lerp(3.5f, 0f, curVal);
        float maxHeight = Mathf.Lerp(2f, 0f, curVal);

        if (!isEnded)
        {
            camToMod.orthographicSize -= zoomInSpeed;
            // The border shrinks from scale 1.5 toward 0.8 as the zoom deepens, while z stays at
            // 1.
            focusBorder.transform.localScale = (Vector3.right + Vector3.up) * Mathf.Lerp(.8f, 1.5f, curVal) + Vector3.forward;
            focusBorder.transform.localPosition = Vector3.forward;
        }

        camToMod.transform.position = new Vector3(
            Mathf.Clamp(zoomBodyPart.transform.position.x, -maxWidth, maxWidth),
            Mathf.Clamp(zoomBodyPart.transform.position.y, -maxHeight, maxHeight),
            camToMod.transform.position.z);

        // At endSize the zoom-out starts, the camera snaps back to its saved position, the border
        // goes and normal time returns.
        if (camToMod.orthographicSize <= endSize && !isEnded)
        {
            CancelInvoke("KillCamZoomIn");
            InvokeRepeating("KillCamZoomOut", 0, timePerZoom);
            camToMod.transform.position = originalCameraPosition;
            Destroy(focusBorder);
            Time.timeScale = 1f;
            isEnded = false;
        }
    }

    private void ResetKillCam()
    {
        CancelInvoke("KillCamZoom");
        Destroy(focusBorder);
        camToMod.transform.position = originalCameraPosition;
        camToMod.orthographicSize = originalSize;
        Time.timeScale = 1f;
    }

    void KillCamZoomOut()
    {
        float curVal = (camToMod.orthographicSize - initSize) / (endSize - initSize);

        if (!isEnded)
        {
            camToMod.orthographicSize += zoomOutSpeed;
        }

        // Sets the exact starting size, stops the invoke and marks the kill cam ended.
        if (camToMod.orthographicSize >= initSize && !isEnded)
        {
            camToMod.orthographicSize = initSize;
            CancelInvoke("KillCamZoomOut");
            isEnded = true;
        }
    }

    public void ShakeCamera(float duration, float magnitude)
    {
        StartCoroutine(Shake(duration, magnitude));
    }

    private IEnumerator Shake(float duration, float magnitude)
    {
        float elapsed = 0.0f;

        if (isShaking <= 0)
        {
            originalCamPos = Camera.main.transform.position;
            isShaking = 0;
        }

        isShaking++;

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;

            float percentComplete = elapsed / duration;
            // Full strength for the first 75% of the duration, then falling linearly to zero. For
            // example, at 87.5% the damper is 0.5.
            float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

            // map value to [-1, 1]
            float x = Random.value * 2.0f - 1.0f;
            float y = Random.value * 2.0f - 1.0f;
            x *= magnitude * damper;
            y *= magnitude * damper;

            // The random x and y become the camera position itself, keeping the saved z.
            Camera.main.transform.position = new Vector3(x, y, originalCamPos.z);

            yield return null;
        }

        isShaking--;
        if (isShaking <= 0)
        {
            Camera.main.transform.position = originalCamPos;
            isShaking = 0;
        }
    }

    public void ScreenBlind()
    {
        GameObject go = Instantiate(whiteScreenPrefab.gameObject, transform.position, Quaternion.identity);

        // The flash sprite is placed at a fixed world position and starts fully white.
        go.transform.position = new Vector3(-15.0f, 15.0f, -5);
        whiteScreen = go.GetComponent<tk2dSprite>();
        transparencyColor = Color.white;
        whiteScreen.color = transparencyColor;

        // Fades the flash to fully clear over fadeTime seconds.
        StartCoroutine(ReduceTransparency(0, fadeTime));
    }

    private IEnumerator ReduceTransparency(float aValue, float aTime)
    {
        float t = 0f;
        // This fade keeps its own sprite and colour, so a later ScreenBlind does not take them over.
        tk2dSprite sprite = whiteScreen;
        Color color = transparencyColor;
        // t rises by deltaTime / aTime each frame. For example, with aTime 1 the alpha is about
        // 0.5 after half a second. After the loop the alpha is set exactly to aValue.
        while (t < 1f)
        {
            color.a = Mathf.Lerp(1f, aValue, t);
            sprite.color = color;

            if (color.a <= 0)
            {
                StopCoroutine("ReduceTransparency");
                break;
            }
            yield return null;
            t += Time.deltaTime / aTime;
        }
        color.a = aValue;
        sprite.color = color;

    }
}
