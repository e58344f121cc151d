/*
 * Writes the client's player ID into this object's sprite-font text and rebuilds its mesh.
 */
using UnityEngine;

public class InfoPlayerID : MonoBehaviour
{
    public void UpdateID()
    {
        exSpriteFont font = GetComponent<exSpriteFont>();
        font.text = "Player ID: " + Client.Instance.pid.ToString();
        font.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
    }
}
