/*
 * Places this object either just above the market's back button, which is found by name, or at a
 * padded top-right corner of the orthographic UI camera's view, easing its x toward the target
 * each frame.
 */
using UnityEngine;

public class MarketUI_MarketPlaceAnchor : MonoBehaviour
{
    [SerializeField]
    private Camera CameraUI;

    [SerializeField]
    private Transform anchorInMarket;

    private Vector3 screenPos;

    [SerializeField]
    private float paddingX = 0.5f, paddingY = 0.2f;

    private void Awake()
    {
        // orthographicSize is half the view height; with size 5, aspect 1.5, the camera at the
        // origin and the default padding, the corner is (7.0, 4.8).
        float h = CameraUI.orthographicSize;
        float w = h * CameraUI.aspect;
        Vector3 cameraPos = CameraUI.transform.position;
        screenPos = transform.position;
        screenPos.x = cameraPos.x + w - paddingX;
        screenPos.y = cameraPos.y + h - paddingY;
    }

    private void Update()
    {
        if (anchorInMarket == null)
        {
            GameObject btnBack = GameObject.Find("pnt_buttonBack");
            if (btnBack == null) { Debug.Log("NO GO"); return; }
            anchorInMarket = btnBack.transform;
        }
        float toY = anchorInMarket != null ? anchorInMarket.position.y : screenPos.y;
        // Follows the button, 0.7 units above it, while the button is no more than 5 units above
        // the corner.
        if (toY <= screenPos.y + 5.0f)
        {
            float toX = anchorInMarket != null ? anchorInMarket.position.x : screenPos.x;
            transform.position = new Vector3(MathUtil.Lerp(transform.position.x, toX, Time.fixedDeltaTime * 20.0f), toY + 0.7f, screenPos.z);
        }
        else
        {   
            transform.position = new Vector3(MathUtil.Lerp(transform.position.x, screenPos.x, Time.fixedDeltaTime * 20.0f), screenPos.y, screenPos.z);
        }
    }
}
