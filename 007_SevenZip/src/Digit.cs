/*
 * Shows one decimal digit as an exSprite frame in red or gold, and can fade it. The first Digit to
 * wake caches the atlas and every digit frame's index in static arrays that all later instances
 * share. SetNumber and SetBlend then only swap the frame or the alpha and rebuild the cached
 * shared mesh.
 */
using System;
using UnityEngine;

public class Digit : MonoBehaviour
{
    private static readonly String[] TEXTURE_NAME_RED = new String[] { "0_red", "1_red", "2_red", "3_red", "4_red", "5_red", "6_red", "7_red", "8_red", "9_red" };
    private static readonly int[] TEXTURE_INDEX_RED = new int[TEXTURE_NAME_RED.Length];
    
    private static readonly String[] TEXTURE_NAME_GOLD = new String[] { "0_gold", "1_gold", "2_gold", "3_gold", "4_gold", "5_gold", "6_gold", "7_gold", "8_gold", "9_gold" };
    private static readonly int[] TEXTURE_INDEX_GOLD = new int[TEXTURE_NAME_GOLD.Length];

    static exAtlas atlas = null;

    private exSprite sprite;

    private Boolean blend;

    private Mesh sharedMesh;

    void Awake()
    {
        sprite = GetComponent<exSprite>();
        blend = false;
        // First initialization
        if (atlas == null)
        {
            // This runs only for the first Digit in a run, so every later Digit draws from the
            // first one's atlas whatever its own sprite holds.
            atlas = sprite.atlas;
            for (int i = 0; i < Digit.TEXTURE_NAME_RED.Length; ++i)
            {
                Digit.TEXTURE_INDEX_RED[i] = atlas.GetIndexByName(Digit.TEXTURE_NAME_RED[i]);
            }
            for (int i = 0; i < Digit.TEXTURE_NAME_GOLD.Length; ++i)
            {
                Digit.TEXTURE_INDEX_GOLD[i] = atlas.GetIndexByName(Digit.TEXTURE_NAME_GOLD[i]);
            }
        }

        sharedMesh = GetComponent<MeshFilter>().sharedMesh;
    }

    /// <summary>
    /// digit must be 0 to 9, because it indexes the ten-entry frame tables directly.
    /// </summary>
    public void SetNumber(int digit, bool gold = true)
    {
       
        sprite.SetSprite(atlas, gold ? Digit.TEXTURE_INDEX_GOLD[digit] : Digit.TEXTURE_INDEX_RED[digit], false);
        sprite.ForceUpdateMesh(sharedMesh);
    }

    public void SetBlend(Boolean flag, float coef = 0.3f)
    {
        // Acts only when the flag changes, so a second call with the same flag and a different
        // coef leaves alpha as it is. A coef of 0 makes the digit fully transparent, and turning
        // the blend off restores alpha 1.
        if (flag != blend)
        {
            blend = flag;
            Color col= sprite.color;
            col.a = flag ? coef : 1;
            sprite.color = col;
            sprite.ForceUpdateMesh(sharedMesh);
        }
    }

    public exSprite Sprite { get { return sprite; } }
    public exAtlas Atlas { get { return atlas; } }
}
