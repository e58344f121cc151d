// Stand-in for the ex2D sprite plug-in's sprite manager (exSpriteMng): keeps the sprites given to it; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>ex2D's batching manager. Sprites handed to it are only listed, once each.</summary>
public class exSpriteMng : MonoBehaviour
{
    private readonly List<exSpriteBase> commitList = new List<exSpriteBase>();

    public void AddToCommitList(exSpriteBase sprite)
    {
        if (sprite != null && !commitList.Contains(sprite)) commitList.Add(sprite);
    }
}
