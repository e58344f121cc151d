/*
 * Plays a heart breaking apart: the intact heart renderer is hidden, the part meshes wobble in a
 * growing pulse, then fly apart under gravity while fading, and the object destroys itself. Awake
 * gives each part its own mesh copy with white vertex colours so its alpha can fade separately,
 * and records each part's mesh centre as its push direction. Update dispatches on the state; from
 * Awake it runs EXPLOSION for one frame, PULSE until the amplitude reaches 1, then SIMULATION for
 * 2.5 seconds. The pulse and simulation address parts 0 to 3 directly, so at least four parts are
 * required.
 */
using UnityEngine;

public class HeartExplosion : MonoBehaviour {
    private enum AnimState {
        NORMAL, EXPLOSION, SIMULATION, REBURN, PULSE
    }

    #region PRIVATE
    [SerializeField] Renderer	   heartRenderer = null;
    [SerializeField] Transform	heartTransform = null;
    [SerializeField] Renderer[]  partsRenderers = null;
    [SerializeField] Transform[] partsTransforms = null;

    /// <summary>
    /// Per-part push direction, taken from the part mesh's bounds centre with z cleared.
    /// </summary>
    Vector3[] partForces	= null;
    /// <summary>
    /// Per-part velocity, set at explosion and integrated during simulation.
    /// </summary>
    Vector3[] partVelocities = null;
    /// <summary>
    /// Per-part mesh copies owned by this component and destroyed in OnDestroy; an entry is null
    /// when a part has no MeshFilter.
    /// </summary>
    Mesh[] meshes			 = null;
    /// <summary>
    /// Pulse amplitude, growing by 2.75 per second, so the pulse ends after about 0.36 seconds.
    /// </summary>
    float scaleMult 		 = 0;
    /// <summary>
    /// Phase of the pulse sine, advancing faster as the amplitude grows.
    /// </summary>
    float scaleTime 		 = 0;
    float scaleOffset 		 = 0;

    float scaleMax			= 2;
    AnimState state 		 = AnimState.EXPLOSION;
    /// <summary>
    /// Shared timer: a first-call flag in PULSE, elapsed seconds in NORMAL and SIMULATION.
    /// </summary>
    float time;	

    void Awake()
    {
        partForces 		 = new Vector3[partsTransforms.Length];
        partVelocities = new Vector3[partsTransforms.Length];
        meshes 				= new Mesh	 [partsTransforms.Length];

        for (int i = 0; i < partsTransforms.Length; i++)
        {
            MeshFilter mf = partsTransforms[i].GetComponent<MeshFilter>();
            // Falls back to a child MeshFilter when the part itself has none.
            if (mf == null)
                mf = partsTransforms[i].GetComponentInChildren<MeshFilter>();

            if (mf == null)
                meshes[i] = null;
            else
            {	
                // Copies the shared mesh so fading its colours affects only this part and not
                // other users of the asset.
                Mesh mesh = new Mesh();

                Vector3[] vertices = mf.sharedMesh.vertices;
                Vector2[] uv 			= mf.sharedMesh.uv;
                int[] indexes 			= mf.sharedMesh.triangles;
                Color[] colors 		 = new Color[vertices.Length];

                for (int j = 0; j < vertices.Length; j++)
                    colors[j] = new Color(1, 1, 1, 1);

                mesh.vertices  = vertices;
                mesh.uv  		= uv;
                mesh.triangles = indexes;
                mesh.colors    = colors;

                mf.mesh = mesh;
                meshes[i] = mesh;
            }


            partForces[i]		= mf == null ? Vector3.zero : mf.sharedMesh.bounds.center;
            partForces[i].z	= 0;
        }

        // Parts start hidden so that only the intact heart shows before the explosion.
        foreach (Renderer r in partsRenderers)
            r.enabled = false;

        state = AnimState.EXPLOSION;
    }

    void UpdatePulse()
    {
        // A time of 0 means the pulse has not been initialised yet.
        if (time == 0f)
        {
            time 		= 1;
            scaleMult 	= 0;
            scaleTime 	= 0;
            scaleOffset = 2.5f;
        }

        scaleMult += Time.deltaTime * 2.75f;
        // Phase speed rises from 10 to 42.5 radians per second as the amplitude grows to 1.
        scaleTime += Time.deltaTime * (10 + 50 * scaleMult * 0.65f);

        // Scale swings between 1 and 1 plus 0.18 times the amplitude; at amplitude 0.5 a part
        // peaks at 1.09.
        float scaleMultX = 1 + scaleMult * (Mathf.Sin(scaleTime) 		  + 1) * 		  0.09f;
        // The 2.5 radian offset puts the second group out of phase with the first.
        float scaleMultY = 1 + scaleMult * (Mathf.Sin(scaleTime + scaleOffset) + 1) * 		  0.09f;

        Vector3 scale1 = new Vector3(scaleMultX, scaleMultX, 1);
        Vector3 scale2 = new Vector3(scaleMultY, scaleMultY, 1);

        // Scale pairs parts 1 with 2 and 0 with 3, while rotation below pairs 0 with 2 and 1 with
        // 3.
        partsTransforms[1].localScale = scale1;
        partsTransforms[2].localScale = scale1;
        partsTransforms[0].localScale = scale2;
        partsTransforms[3].localScale = scale2;

        float rotate1 = scaleMult * Mathf.Sin(scaleTime) * 0.1f;
        float rotate2 = scaleMult * Mathf.Sin(scaleTime + scaleOffset) * 0.1f;

        Quaternion quat1 = Quaternion2DHelper.RotationWithRadians( rotate1 );
        Quaternion quat2 = Quaternion2DHelper.RotationWithRadians( rotate2 );

        partsTransforms[0].localRotation = quat1;
        partsTransforms[1].localRotation = quat2;
        partsTransforms[2].localRotation = quat1;
        partsTransforms[3].localRotation = quat2;

        // The whole heart tilts by the mean of both rotations; the tilt is reset when the pulse
        // ends.
        transform.localRotation = Quaternion2DHelper.RotationWithRadians( (rotate1 + rotate2) * 0.5f);

        if (scaleMult >= 1)
        {
                                                state = AnimState.SIMULATION;
            transform.localRotation = Quaternion.identity;
            time = 0;
        }
    }

    void UpdateNormal()
    {
        // Waits two seconds before switching to EXPLOSION.
        if ((time += Time.deltaTime) >= 2)
        {
                                                    state = AnimState.EXPLOSION;
            time = 0;
        }
    }

    void UpdateExplosion()
    {
        heartRenderer.enabled = false;

        for (int i = 0; i < partsTransforms.Length; i++)
        {
            Vector3 v = partsTransforms[i].localPosition;
            // Gives parts distinct depths, 0.03 for the first and 0.01 less for each next, so
            // overlapping pieces draw in a fixed order.
            v.z = 0.03f - 0.01f * i;
            partsTransforms[i].localPosition = v;
            // Launch velocity is ten times the part's centre offset plus a sideways spread of up
            // to 1 and an upward kick of 1 to 3.
            partVelocities[i] = partForces[i] * 10 + new Vector3(Random.Range(-1f, 1f), Random.Range(1f, 3f), 0);
        }
        foreach (Renderer r in partsRenderers)
            r.enabled = true;

        time = 0;
        state = AnimState.PULSE;
    }

    void UpdateSimulation()
    {
        float deltaTime = Time.deltaTime;

        if ((time += deltaTime) >= 2.5f)
        {
            Destroy(gameObject);
            return;
        }

        for (int i = 0; i < partsTransforms.Length; i++)
        {
            // Gravity pulls at 19.8 units per second squared, and positions then move at three
            // times the velocity.
            partVelocities[i].y -= 19.8f * deltaTime;
            partsTransforms[i].localPosition += partVelocities[i] * deltaTime * 3;
            // The spin is applied per frame, in degrees equal to the negated horizontal velocity.
            partsTransforms[i].Rotate(0, 0, -partVelocities[i].x * 1);
            // Horizontal velocity loses 6 times deltaTime of itself each frame, about 10 percent
            // at 60 frames per second.
            partVelocities[i].x -= partVelocities[i].x * 6 * deltaTime;

            // Mesh.colors returns a copy, so the faded array must be assigned back.
            Color[] colors = meshes[i].colors;

            for (int j = 0; j < colors.Length; j++)
                colors[j].a -= colors[j].a * 6 * deltaTime;

            meshes[i].colors = colors;
        }

        // Parts 0 and 1 grow toward 1.5 and parts 2 and 3 shrink toward 0.5, each closing
        // deltaTime of the remaining gap per frame.
        partsTransforms[0].localScale = MathUtil.Lerp(partsTransforms[0].localScale, new Vector3(1.5f, 1.5f, 1), deltaTime);
        partsTransforms[1].localScale = MathUtil.Lerp(partsTransforms[1].localScale, new Vector3(1.5f, 1.5f, 1), deltaTime);
        partsTransforms[2].localScale = MathUtil.Lerp(partsTransforms[2].localScale, new Vector3(0.5f, 0.5f, 1), deltaTime);
        partsTransforms[3].localScale = MathUtil.Lerp(partsTransforms[3].localScale, new Vector3(0.5f, 0.5f, 1), deltaTime);
    }

    void UpdateReburn()
    {
        // Restores the intact heart and hides the parts; the next frame explodes again.
        heartRenderer.enabled = true;

        foreach (Renderer r in partsRenderers)
            r.enabled = false;

        time = 0;
        state = AnimState.EXPLOSION;
    }

    void Update()
    {
        switch (state)
        {
            case AnimState.NORMAL   : UpdateNormal();     break;
            case AnimState.PULSE    : UpdatePulse();      break;
            case AnimState.EXPLOSION: UpdateExplosion();  break;
            case AnimState.SIMULATION	: UpdateSimulation(); break;
            case AnimState.REBURN	: UpdateReburn();     break;
        }
    }

    void OnDestroy()
    {
        // Setting meshes to null makes a repeated call do nothing.
        if (meshes != null)
        {
            for (int i = 0; i < meshes.Length; i++)
                Destroy(meshes[i]);

            meshes = null;
        }
    }
    #endregion
}
