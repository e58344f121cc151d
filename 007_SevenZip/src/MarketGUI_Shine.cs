/*
 * Fades and pulses a shine mesh in or out. Activate and Deactivate set the direction, and while
 * the market is shown LateUpdate moves time between 0 and 1 at 2.5 per second. It scales by
 * curve(time) times the looping pulse and writes curve(time) as vertex alpha.
 */
using UnityEngine;

public class MarketGUI_Shine : MonoBehaviour {
    private float time;
    private float pulseTime = 0.5f;
    private float sign = 1;

    private ModelSheme shine;
    private AnimationCurve curve;
    private AnimationCurve pulseCurve;

    private Mesh mesh;

    private bool wasDeactivated = false;

    private Color[] cc; 

    /// <summary>
    /// Set must have run before Start, because Start reads shine.
    /// </summary>
    void Start()
    {
        
        Renderer r = shine.GetComponentsInChildren<Renderer>(true)[0];

        r.sharedMaterial = MarketVisualModel.ShineMaterial;
        mesh = shine.GetComponentsInChildren<MeshFilter>(true)[0].mesh;
        cc = new Color[mesh.vertexCount];
    }

    public void Set(ModelSheme s, AnimationCurve curve, AnimationCurve pulseCurve)
    {
        shine = s;

        this.curve = curve;
        this.pulseCurve = pulseCurve;

        Deactivate();
    }

    public void Activate()
    {
        shine.Play("show");
        sign = 1;
        wasDeactivated = false;

        pulseTime = 0;
    }

    public void Deactivate()
    {
        shine.Play("hidden");
        sign = -1;
    }

	void LateUpdate () 
    {
        if (MarketVisualModel.Instance.Showed == true)
        {
            float oldTime = time;

            time = MathUtil.Max(0, MathUtil.Min(1, time + Time.smoothDeltaTime * sign * 2.5f));
            pulseTime = ((pulseTime + Time.smoothDeltaTime) % 1f);

            float sc = curve.Evaluate(time);
            float sc2 = sc * pulseCurve.Evaluate(pulseTime);

            transform.localScale = new Vector3(sc2, sc2, 1);

            Color c = new Color(1, 1, 1, sc);

            for (int i = 0; i < mesh.vertexCount; i++)
                cc[i] = c;

            mesh.colors = cc;

            // Plays hidden once the fade reaches 0; wasDeactivated keeps it from repeating each
            // frame until Activate clears it.
            if (time == 0 && Time.timeScale > 0 && wasDeactivated == false)
            {
                shine.Play("hidden");
                wasDeactivated = true;
            }
        }
	}

    /// <summary>
    /// Disabling while off-screen skips the per-vertex color writes.
    /// </summary>
    void OnBecameInvisible()
    {
        this.enabled = false;
    }

    void OnBecameVisible()
    {
        this.enabled = true;
    }
}
