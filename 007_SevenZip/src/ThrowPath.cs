/*
 * Moves a controller transform along a cubic spline through path points, which are offsets from
 * this object's current position. Awake builds the splines and disables the component. Play or
 * PlayPingPongLoop enables it, and Update advances the parameter at speed per second. A one-shot
 * run ends at the last point. The hit point, counted back from the end of path, can be moved,
 * pinned to, and used for the release velocity.
 */
using UnityEngine;

public class ThrowPath : MonoBehaviour {
	[SerializeField]
	Transform ctrl;
	[SerializeField]
	int	hitPoint;
	
	[SerializeField]
	float speed = 5f;

	[SerializeField]
	Vector2[] path;

	[SerializeField]
	[HideInInspector]
	Vector3 localPosition = Vector3.zero;
	public Vector3 LocalPosition { get { return localPosition; } set { localPosition = value; } }

	public void SetPosition (Transform parent) {
		self.parent = parent;
		self.localPosition = localPosition;
		self.localScale = Vector3.one;
	}

	public int HitPoint { get { return hitPoint; } set { hitPoint = value; } }
	public Vector2[] Path { get { return path; } set { path = value; } }

	public void Build () {
		if (path == null || path.Length < 1)
			return;
	}
	
	CubicSpline splineX, splineY;
	double[] x, y, d;
	Transform self;
	float time, timeDirection = 1f, length;
	bool hitKlaxon, pingPongLoop;

	float lastTime, lastDT;

	/// <summary>
	/// Index 0 is a prepended origin, so the curve starts at this object, and path[i] sits at
	/// parameter i + 1. With three points, d is {0, 1, 2, 3} and time runs from 0 to 3.
	/// </summary>
	void BuildSpline () {
		x = new double[path.Length + 1];
		y = new double[path.Length + 1];
		d = new double[path.Length + 1];
		x[0] = y[0] = d[0] = 0.0;
		int i = 0, j = 1;
		while (i < path.Length) {
			x[j] = path[i].x;
			y[j] = path[i].y;
			d[j] = j;
			++i;
			++j;
		}
		splineX = new CubicSpline();
		splineY = new CubicSpline();
		splineX.BuildSpline(d, x, d.Length);
		splineY.BuildSpline(d, y, d.Length);
		length = path.Length;
	}

	public void SetTargetPoint (Vector3 target) {
		int i = path.Length, j = i - 1;
		// x and y are one slot ahead of path, so the last point lives at index path.Length.
		path[j] = target - self.position;
		x[i] = path[j].x;
		y[i] = path[j].y;
		splineX.BuildSpline(d, x, d.Length);
		splineY.BuildSpline(d, y, d.Length);
	}
	
	public void SetHitPointPosition (Vector3 target) {
		int i = path.Length - hitPoint;
		if (i > 0 && i < path.Length) {
			int j = i + 1;
			// Later points are made relative to the old hit point and then re-added to the new
			// one, so the tail moves with it and keeps its shape.
			for (int k = j; k < path.Length; ++k)
				path[k] -= path[i];
			path[i] = target - self.position;
			x[j] = path[i].x;
			y[j] = path[i].y;
			int l = j++;
			while (l < path.Length) {
				path[l] += path[i];
				x[j] = path[l].x;
				y[j] = path[l].y;
				++l;
				++j;
			}
			splineX.BuildSpline(d, x, d.Length);
			splineY.BuildSpline(d, y, d.Length);
		}
	}

	void Awake () {
		BuildSpline();
		time = 0f;
		enabled = false;
		self = transform;
	}

	public Vector2 LastVelocity {
		get {
			float dt = Time.fixedDeltaTime;
			// Returns the chord after the hit point, scaled by speed, since one point is one
			// parameter unit. A hitPoint below 2 uses the last segment.
			int hitPoint = MathUtil.Max(2, this.hitPoint);
			Vector2 b = path[path.Length - hitPoint];
			Vector3 a = path[path.Length - hitPoint + 1];
			float speedKoef = speed > 0f ? 1f / speed : 1f;
			return new Vector2(a.x - b.x, a.y - b.y) * speed;
		}
	}

	public bool CanThrow {
		get {
			return CanHit;
		}
	}

	public bool CanHit {
		get {
			float time = this.time;
			// The hit point path[n - hitPoint] sits at parameter n - hitPoint + 1. With 5 points
			// and hitPoint 2, this is true once time passes 4.
			return time > length - hitPoint + 1f;
		}
	}

	void Update () {
		if (ctrl != null && speed > 0f) {
			lastTime = time;
			lastDT = speed * Time.deltaTime;

			if (pingPongLoop) {
				if (timeDirection > 0f) {
					if ((time += lastDT) >= length) {
						timeDirection = -1f;
						time = length;
					}
				} else {
					if ((time -= lastDT) <= 0f) {
						timeDirection = 1f;
						time = 0f;
					}
				}
			} else if ((time += lastDT) >= length) {
				// Clearing ctrl makes the next Update disable the component.
				ctrl = null;
				return;
			}

			Vector3 localPosition = self.position;
			// Once past the hit point, hitKlaxon pins the controller there instead of following
			// the spline.
			if (hitKlaxon && CanHit) {
				int i = path.Length - hitPoint;
				Vector3 b = new Vector3(path[i].x, path[i].y, 0f) + localPosition;
				localPosition.x = b.x;
				localPosition.y = b.y;
			} else {
				Vector3 a = new Vector3((float)splineX.Func(time), (float)splineY.Func(time), 0f) + localPosition;
				localPosition.x = a.x;
				localPosition.y = a.y;
				localPosition.z = ctrl.position.z;
			}

			ctrl.position = localPosition;
		} else
			enabled = false;
	}

	public void Play (Transform ctrl, bool hitKlaxon = false) {
		this.ctrl = ctrl;
		time = 0f;
		enabled = true;
		this.hitKlaxon = hitKlaxon;
		pingPongLoop = false;
		timeDirection = 1f;
	}
	
	public void PlayPingPongLoop (Transform ctrl) {
		this.ctrl = ctrl;
		time = 0f;
		enabled = true;
		hitKlaxon = false;
		pingPongLoop = true;
		timeDirection = 1f;
	}
	
	public bool IsPlaying { get { return enabled; } }
	public void Stop () {
		ctrl = null;
		time = 0f;
		enabled = false;
	}
}
