using UnityEngine;

namespace Ads
{
    /// <summary>
    /// The picture of a big-screen promo banner, taken from the cached banners when it wakes; a tap
    /// on it opens the promoted game's store page.
    /// </summary>
    public class AdBannerView : MonoBehaviour
    {
        const string UI_CAMERA_TAG = "UI_Camera";

        AdCacheController.AdBanner banner;

        void Awake()
        {
            banner = AdCacheController.Instance.RequestAdBanner(AdBannerType.BigScreen);
            if (banner != null)
            {
                renderer.material.mainTexture = banner.Texture;
            }
            renderer.enabled = banner != null;
        }

        void Update()
        {
            if (banner == null || !InputSwitcher.GetPointerDown(0))
            {
                return;
            }
            GameObject cameraObject = GameObject.FindGameObjectWithTag(UI_CAMERA_TAG);
            Camera cam = cameraObject != null ? cameraObject.camera : Camera.mainCamera;
            Vector3 point = cam.ScreenToWorldPoint((Vector3)InputSwitcher.GetPointerPosition(0));
            Bounds bounds = renderer.bounds;
            if (point.x >= bounds.min.x && point.x <= bounds.max.x && point.y >= bounds.min.y && point.y <= bounds.max.y)
            {
                Application.OpenURL(banner.StoreUrl);
            }
        }
    }
}
