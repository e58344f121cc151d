/*
 * Draws a dotted path on the map. The points are fitted with two cubic splines, one for x and one
 * for y, both measured by cumulative straight-line distance, and prefab dots are placed about
 * Distance apart along the curve. Setting Points rebuilds the splines and the dots, setting
 * Distance rebuilds only the dots, and setting Opened recolours them. When NeedAnimation is on,
 * Update sends an opacity wave along the dots once every AnimationTime seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MapSpline : MonoBehaviour
{
    [SerializeField]
    private Vector2[] points;

    [SerializeField]
    public GameObject pointPrefab;

    /// <summary>
    /// Total length of the straight segments between points, which is also the spline parameter at
    /// the last point.
    /// </summary>
    private float splineLength;

    private float distance = 1f;
    private float animationTime = 2f;
    private float time;

    [SerializeField]
    private bool needAnimation = false;
    private bool opened;
    private List<GameObject> pointsSprites = new List<GameObject>();

    private CubicSpline splineX = new CubicSpline();
    private CubicSpline splineY = new CubicSpline();

    public Vector2[] Points
    {
        get { return points; }
        set
        {
            points = value;
            BuildSpline();
            BuildSplinePoints();
        }
    }

    public float Distance
    {
        get { return distance; }
        set
        {
            distance = value;
            BuildSplinePoints();
        }
    }

    public float AnimationTime
    {
        get { return animationTime; }
        set { animationTime = value; }
    }

    public bool NeedAnimation
    {
        get { return needAnimation; }
        set { needAnimation = value; }
    }

    public bool Opened
    {
        get { return opened; }
        set 
        {
            opened = value;
            UpdateColor();
        }
    }

	public void Show()
    {
        foreach (exSprite sprite in transform.GetComponentsInChildren<exSprite>())
        {
            sprite.enabled = true;
        }
    }

    public void Hide()
    {
        foreach (exSprite sprite in transform.GetComponentsInChildren<exSprite>())
        {
            sprite.enabled = false;
        }
    }

    void BuildSpline()
    {
        // Fewer than two points count as none, and the method returns, leaving splineLength and
        // the splines as they were.
        if (points != null && points.Length < 2)
        {
            points = null;
        }

        if (points == null)
        {
            return;
        }

        int count = points.Length;
        var time = new double[count];
        var x = new double[count];
        var y = new double[count];

        double lastX = 0;
        double lastY = 0;
        splineLength = 0;
        for (int i = 0; i < count; i++)
        {
            var p = points[i];

            x[i] = p.x;
            y[i] = p.y;

            if (i > 0)
            {
                lastX = x[i] - x[i - 1];
                lastY = y[i] - y[i - 1];
            }

            // The parameter is the running chord length. For example, points (0,0), (3,4), (3,10)
            // give 0, 5 and 11; the first is 0 because lastX and lastY start at zero.
            time[i] = (splineLength += Mathf.Sqrt((float)(lastX * lastX + lastY * lastY)));
        }

        try
        {
            splineX.BuildSpline(time, x, count);
            splineY.BuildSpline(time, y, count);
        }
        catch (Exception ex)
        {
            Debug.LogError("Build of Spline \"" + name + "\" is failed! Call for help programmers quickly!\nError Text: " + ex.ToString(), this);
        }
    }

    void RemoveSplinePoints()
    {
        for (int i = pointsSprites.Count - 1; i >= 0; i--)
        {
            Destroy(pointsSprites[i]);
        }
        pointsSprites.Clear();
    }

    public void BuildSplinePoints()
    {
        if (pointPrefab == null)
        {
            return;
        }

        RemoveSplinePoints();

        // Floor of length ÷ distance intervals, with a dot at each end. Length 11 and distance 1
        // give 12 dots spaced 1.0 apart; length 11.5 gives 12 dots spaced about 1.045 apart. A
        // path shorter than Distance gets one dot at parameter 0.
        int pointsCount = (int)(splineLength / distance);

        double step = splineLength / pointsCount;
        double time = 0;
        for (int i = 0; i < pointsCount + 1; i++)
        {
            var p = new Vector2((float)splineX.Func(time), (float)splineY.Func(time));

            // The dot is created at world x and y on the curve and at this object's z, then
            // parented with its local scale reset to 1.
            var obj = (GameObject)Instantiate(pointPrefab, new Vector3(p.x, p.y, transform.position.z), Quaternion.identity);

            obj.transform.parent = transform;
            obj.transform.localScale = Vector3.one;

            pointsSprites.Add(obj);

            time += step;
        }

        UpdateColor();
    }

    void UpdateColor()
    {
        foreach (GameObject obj in pointsSprites)
        {
            var sprite = obj.GetComponent<exSprite>();

            // Opened dots use the darker RGB (69,58,37), and closed ones the lighter
            // (164,148,101).
            sprite.color = opened ? new Color(69f / 255f, 58f / 255f, 37f / 255f) : new Color(164f / 255f, 148f / 255f, 101f / 255f);
            sprite.ForceUpdateMesh(obj.GetComponent<MeshFilter>().sharedMesh);
        }
    }

    void Awake()
    {
    }
        
    void Update()
    {
        if (!needAnimation)
        {
            return;
        }

        time += Time.deltaTime;
        // Wraps time so the wave repeats every animationTime seconds.
        if (time > animationTime) time -= animationTime;
        float normTime = time / animationTime;
        // Dots before count are fully opaque, and dots after it are at 0.5. For example, 10 dots
        // at normTime 0.37 give 3.7, so count = 3, remainder = 3.7 % 3 = 0.7, and dot 3 gets alpha
        // 0.7.
        int count = (int)(normTime * pointsSprites.Count);
        float remainder = normTime * pointsSprites.Count % count;
        for (int i = 0; i < pointsSprites.Count; i++)
        {
            var sprite = pointsSprites[i].GetComponent<exSprite>();
            var c = sprite.color;
            c.a = i < count ? 1f : i > count ? .5f : MathUtil.Max(.5f, remainder);
            sprite.color = c;
            sprite.ForceUpdateMesh(sprite.gameObject.GetComponent<MeshFilter>().sharedMesh);
        }
    }
}
