// Stand-in for the ex2D sprite plug-in's sprite manager (exSpriteMng): nothing is drawn, so there is nothing to batch.
using UnityEngine;

/// <summary>ex2D's batching manager. Sprites handed to it are not kept.</summary>
public class exSpriteMng : MonoBehaviour
{
    public void AddToCommitList(exSpriteBase sprite)
    {
    }
}
