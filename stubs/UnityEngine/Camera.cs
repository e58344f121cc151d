// Stand-in for the Unity engine (Camera, Screen): not the engine itself, only what the game's scripts call.
// Nothing is drawn: a camera only maps points between screen, viewport and world, from its transform,
// its projection settings and Screen.width/height, the way the engine's camera does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>The screen of the device the host plays. The host may set width and height (default 800x480).</summary>
    public static class Screen
    {
        public const int DefaultWidth = 800, DefaultHeight = 480;

        /// <summary>Screen size in pixels; settable by the host (stand-in only; Unity's are read-only).</summary>
        public static int width { get; set; } = DefaultWidth;
        public static int height { get; set; } = DefaultHeight;
        public static float dpi { get; set; } = 160f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool fullScreen { get; set; } = true;
        public static bool showCursor { get; set; } = true;
        public static bool lockCursor { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
        }
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }

        internal static void Reset()
        {
            width = DefaultWidth; height = DefaultHeight; dpi = 160f;
            sleepTimeout = SleepTimeout.SystemSetting; orientation = ScreenOrientation.LandscapeLeft; fullScreen = true;
        }
    }

    public sealed class Camera : Behaviour
    {
        private float? fixedAspect;
        private Rect viewportRect = new Rect(0f, 0f, 1f, 1f);

        public bool orthographic { get; set; }
        public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float near { get { return nearClipPlane; } set { nearClipPlane = value; } }
        public float far { get { return farClipPlane; } set { farClipPlane = value; } }
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public bool useOcclusionCulling { get; set; } = true;
        public bool hdr { get; set; }

        /// <summary>Width over height: the camera's pixel size unless set; ResetAspect goes back to it.</summary>
        public float aspect
        {
            get { return fixedAspect ?? (pixelHeight > 0f ? pixelWidth / pixelHeight : 1f); }
            set { fixedAspect = value; }
        }
        public void ResetAspect() { fixedAspect = null; }

        /// <summary>Where on the screen the camera draws, in viewport units (0..1).</summary>
        public Rect rect { get { return viewportRect; } set { viewportRect = value; } }
        public Rect pixelRect
        {
            get { return new Rect(viewportRect.x * Screen.width, viewportRect.y * Screen.height, viewportRect.width * Screen.width, viewportRect.height * Screen.height); }
            set { viewportRect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }
        public float pixelWidth { get { return viewportRect.width * Screen.width; } }
        public float pixelHeight { get { return viewportRect.height * Screen.height; } }

        /// <summary>The first enabled camera tagged "MainCamera", as the engine finds it.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in allCameras) if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        /// <summary>Unity 3's name for Camera.main.</summary>
        public static Camera mainCamera { get { return main; } }
        /// <summary>The camera drawing now; there is no drawing, so the main camera.</summary>
        public static Camera current { get { return main; } }
        public static Camera[] allCameras
        {
            get
            {
                var list = new List<Camera>();
                foreach (Object o in EngineHost.LiveObjects(typeof(Camera), true)) list.Add((Camera)o);
                return list.ToArray();
            }
        }
        public static int allCamerasCount { get { return allCameras.Length; } }

        public void Render() { }

        // Half extents of the view at distance z: (half width, half height).
        private void HalfExtents(float z, out float halfW, out float halfH)
        {
            halfH = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            halfW = halfH * aspect;
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfW, halfH;
            HalfExtents(position.z, out halfW, out halfH);
            var local = new Vector3((position.x * 2f - 1f) * halfW, (position.y * 2f - 1f) * halfH, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfW, halfH;
            HalfExtents(local.z, out halfW, out halfH);
            float x = halfW == 0f ? 0.5f : local.x / halfW * 0.5f + 0.5f;
            float y = halfH == 0f ? 0.5f : local.y / halfH * 0.5f + 0.5f;
            return new Vector3(x, y, local.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.width == 0f ? 0f : (position.x - r.x) / r.width, r.height == 0f ? 0f : (position.y - r.y) / r.height, position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }
        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }
}
