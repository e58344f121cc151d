/*
 * On Awake, writes MenuScreenManager.VERSION into this sprite-font text and rebuilds the mesh.
 */
using UnityEngine;

public class InfoVersion : MonoBehaviour
{
    void Awake()
    {
        exSpriteFont text = GetComponent<exSpriteFont>();
        text.text = "VERSION " + MenuScreenManager.VERSION;
        text.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
    }
}
