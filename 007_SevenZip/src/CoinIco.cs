/*
 * Pulses a coin icon. SetBig enlarges the exSprite to 1.5 times the scale it had at Awake, and
 * each Update shrinks it by 2.5% and rebuilds the mesh until it is back at that scale.
 */
using UnityEngine;

public class CoinIco : MonoBehaviour 
{
    private const float MAX_SCALE = 1.5f;
    private const float SCALE_REDUCTION = 0.975f;

    private exSprite sprite;
    private float defaultScale;
	// Use this for initialization
	void Awake () 
    {
        sprite = GetComponent<exSprite>();
        defaultScale = sprite.scale.x;
        scale = defaultScale;
	}

    private float scale;
    public void SetBig()
    {
        scale = MAX_SCALE * defaultScale;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (scale > defaultScale)
        {
            // From the 1.5× peak, multiplying by 0.975 reaches the base size after about 16
            // frames, so the pulse length depends on frame rate.
            scale = scale * SCALE_REDUCTION;
            if (scale < defaultScale)
            {
                scale = defaultScale;
            }
            sprite.scale = new Vector2(scale,scale);
            sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        }
	}
}
