/*
 * Renders a combo or coin count on a mesh built from digit glyphs, and drives the animations that
 * go with it. Initialize caches a single-glyph template mesh from a FrameScaler child.
 * UpdateComboNumber and UpdateCoinNumber then rebuild that same mesh with one copy of the template
 * per digit, each copy shifted in position and in UV, and tell the scaler to refresh. Animation
 * events finish the sequence: the end of the number animation returns to idle, and the end of the
 * coin animation hands the combo back to PlayObjectStorage and emits particles. Initialize(true)
 * must run before either update method.
 */
using UnityEngine;

public class Cmp_ComboVisual : ComponentBase, IAnimEventListener
{
	private const string EVENT_NUMBER_END = "numberEnd";
    private const string EVENT_END        = "end";

    private const string ANIM_MAIN_NUMBER = "number";
    private const string ANIM_MAIN_IDLE   = "idle";
    private const string ANIM_MAIN_COIN   = "coin";

    private const string ANIM_LIGHT_ROLL  = "roll";

    private const string ANIM_NUMBREAK_BREAK = "break";

    private const string ANIM_LEAF_SHOWUP = "showUp";

    /// <summary>
    /// Horizontal UV step between neighbouring digit columns in the glyph texture.
    /// </summary>
    private const float U_OFFSET = 0.2f;

    [SerializeField]
    private Combo combo;
    [SerializeField]
    private ModelSheme mdlMain;
    [SerializeField]
    private ModelSheme mdlLight;
    [SerializeField]
    private ModelSheme mdlNumBreak;
    [SerializeField]
    private ModelSheme mdlLeaf;
	[SerializeField]
	private ParticleSystem pEffect;

    /// <summary>
    /// The template data is read once before any rebuild, because UpdateNumMesh clears and rewrites
    /// comboMesh itself.
    /// </summary>
    private FrameScaler comboScaler;
    private Mesh comboMesh;
    private Vector3[] comboMeshVrtx;
    private Vector2[] comboMeshUV;
    private int[] comboTris;

    /// <summary>
    /// Scratch arrays are reused across rebuilds and reallocated only when the digit count changes.
    /// </summary>
    private Vector3[] bufferMeshVrtx;
    private Vector2[] bufferMeshUV;
    private int[] bufferTris;

    private float charWidth;
    private Transform selfTransform;
	

	public override void Initialize(bool firstInit)
	{
		if(firstInit)
		{
			mdlMain.AddEvent(EVENT_NUMBER_END, ANIM_MAIN_NUMBER, this);
			mdlMain.AddEvent(EVENT_END, ANIM_MAIN_COIN, this);

			// Named object 0 must carry the FrameScaler that holds the glyph mesh, and named
			// object 1 becomes the leaf's parent.
			Transform[] tt = mdlMain.GetNamedObjects();
			
			this.comboScaler = tt[0].GetComponent<FrameScaler>();

			this.mdlLeaf.transform.parent = tt[1];
			this.mdlLeaf.transform.localScale = new Vector3(1, 1, 1);

			this.comboMesh = this.comboScaler.GetMesh();
            // Unity returns copies of these arrays, so the template survives later Clear calls on
            // comboMesh.
            this.comboMeshVrtx = this.comboMesh.vertices;
            this.comboMeshUV = this.comboMesh.uv;
            this.comboTris = this.comboMesh.triangles;

            bufferMeshVrtx = new Vector3[this.comboMeshVrtx.Length];      
            bufferMeshUV = new Vector2[this.comboMeshUV.Length];      
            bufferTris = new int[this.comboTris.Length];       

            // Width of one glyph, used as the spacing between digits.
            charWidth = this.comboMesh.bounds.size.x;

            this.comboScaler.UpdateMeshData();

            this.selfTransform = this.transform;
        }

        // This runs on every initialization, not only the first, so the z depth is reset each time
        // the object is reused.
        Vector3 pos = this.selfTransform.position;
        pos.z = 10;
        this.selfTransform.position = pos;

		this.mdlLight.Play(ANIM_LIGHT_ROLL);
		// The leaf stays hidden until a combo of 3 is reported.
		this.mdlLeaf.gameObject.active = false;
	}

    /// <summary>
    /// The displayed value is a + 1, so a = 1 shows "2". Any a above 1 also plays the break
    /// animation, and exactly 3 reveals the leaf.
    /// </summary>
    public void UpdateComboNumber(int a)
    {		
		this.mdlMain.Play(ANIM_MAIN_NUMBER);
        if(a > 1)
        {
            this.mdlNumBreak.Play(ANIM_NUMBREAK_BREAK);
        }
		if(a == 3)
		{
			this.mdlLeaf.gameObject.active = true;
			this.mdlLeaf.Play(ANIM_LEAF_SHOWUP);
		}
        UpdateNumMesh(a+1, ref comboMesh);
        this.comboScaler.UpdateMeshData(); 
          
    }

    public void UpdateCoinNumber(int a)
    {        
        this.mdlMain.Play(ANIM_MAIN_COIN);
        UpdateNumMesh(a, ref comboMesh);
        this.comboScaler.UpdateMeshData();
	}

    private void UpdateNumMesh(int number, ref Mesh msh)
    {
        // Example: 27 becomes "27", two glyphs with x offsets -charWidth and 0, and UV offsets
        // (0.4, 0) for '2' and (0.4, -0.25) for '7'.
        string str = number.ToString();
        int numChars = str.Length;

        // The buffer sizing assumes four vertices and six triangle indices per glyph, the shape of
        // the template quad.
        if (bufferMeshVrtx.Length / 4 != numChars)
        {
            int size = numChars * 4;
            bufferMeshVrtx = new Vector3[size];
            bufferMeshUV = new Vector2[size];
            bufferTris = new int[numChars * 6];
        }

        for (int i = 0, imax = numChars; i < imax; i++)
        {
            char ch = str[i];
            Vector2 uvOffset = GetCharUVOffset(ch);
            // Offsets are relative to the template's own origin and shift the whole row left by
            // half its total width.
            Vector3 vrtxOffset = new Vector3(i * charWidth - charWidth * numChars * 0.5f, 0, 0);

            for (int j = 0, jmax = this.comboMeshVrtx.Length; j < jmax; j++)
            {
                bufferMeshVrtx[i * jmax + j] = this.comboMeshVrtx[j] + vrtxOffset;
                bufferMeshUV[i * jmax + j] = this.comboMeshUV[j] + uvOffset;
            }

            for (int j = 0, jmax = comboTris.Length, line = comboMeshVrtx.Length; j < jmax; j++)
            {
                // Triangle indices are shifted by i blocks of template vertices, so each copy
                // points at its own vertices.
                bufferTris[i * jmax + j] = comboTris[j] + i * line;
            }
        }

        // Clear comes first so that assigning a different vertex count does not clash with the old
        // triangle indices.
        msh.Clear();
        msh.vertices = bufferMeshVrtx;
        msh.uv = bufferMeshUV;
        msh.triangles = bufferTris;        
    }  

    /// <summary>
    /// Maps a digit to its cell in a five-column grid. '0' to '4' keep v at 0, '5' to '9' drop by
    /// 0.25, and the column is the digit mod 5 times U_OFFSET. Any other character gets (0, 0).
    /// </summary>
    Vector2 GetCharUVOffset(char c)
    {
        Vector2 v;
        v = new Vector2();

        v.x = 0;
        switch(c)
        {
            case '5':
            case '6':
            case '7':
            case '8':
            case '9':
                v.y = -0.25f;
                break;           
        }

        switch(c)
        {
            case '1':
            case '6':
                v.x = U_OFFSET;
                break;
            case '2':
            case '7':
                v.x = 2 * U_OFFSET;
                break;
            case '3':
            case '8':
                v.x = 3 * U_OFFSET;
                break;
            case '4':
            case '9':
                v.x =  4 * U_OFFSET;
                break;
        }

        return v;
    }

    public void AnimEvent(string eventName, ModelSheme mdScheme)
    {
        switch(eventName)
        {
            case EVENT_NUMBER_END:
                this.mdlMain.Play(ANIM_MAIN_IDLE);
                break;

            case EVENT_END:

				PlayObjectStorage.GetInstance().DeactivatePlayObject(this.combo);
				// Emits 10 particles at the combo's position.
				ParticleEffectManager.EmitParticle(pEffect, 10, selfTransform.position);
                break;
        }
    }

    public void AnimCycleEvent(string animName, ModelSheme mdScheme)
    {

    }

    /// <summary>
    /// Releases the mesh object that UpdateNumMesh rewrites.
    /// </summary>
    void OnDestroy()
    {
        GameObject.Destroy(comboMesh);
    }
}
