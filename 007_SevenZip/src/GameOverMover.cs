/*
 * Pushes this object's children, and separately a text label, back along z and restores them. Rest
 * positions are taken in Awake and again on each MoveBack, and movedBack keeps repeated MoveBack
 * calls from stacking offsets or overwriting the saved positions.
 */
using UnityEngine;

public class GameOverMover : MonoBehaviour
{
    [SerializeField]
    private exSpriteFont gOText;

    private Vector3 textNormalPos;

    private Vector3[] normalPos;

    private bool movedBack;

    public static GameOverMover Instance
    {
        get;
        private set;
    }

    public void MoveBackText()
    {
        // No guard here: each call adds another 5 units, and NormalizeText returns it to the
        // position captured in Awake.
        gOText.transform.localPosition += new Vector3(0f, 0f, 5f);
    }

    public void NormalizeText()
    {
        gOText.transform.localPosition = textNormalPos;
    }

    public void MoveBack()
    {
        if (movedBack)
        {
            return;
        }

        movedBack = true;
        // Recaptured on each first push, so moves made since Awake are what Normolize restores.
        normalPos = new Vector3[transform.GetChildCount()];
        for (var i = 0; i < normalPos.Length; i++)
        {
            normalPos[i] = transform.GetChild(i).position;
        }

        for (var i = 0; i < transform.GetChildCount(); i++)
        {
            transform.GetChild(i).position += new Vector3(0f, 0f, 20f);
        }
    }

    /// <summary>
    /// Restores world positions by child index, so it assumes the child count has not changed since
    /// they were saved.
    /// </summary>
    public void Normolize()
    {
        movedBack = false;
        for (var i = 0; i < normalPos.Length; i++)
        {
            transform.GetChild(i).position = normalPos[i];
        }
    }

    private void Awake()
    {
        Instance = this;
        normalPos = new Vector3[transform.GetChildCount()];
        for (var i = 0; i < normalPos.Length; i++)
        {
            normalPos[i] = transform.GetChild(i).position;
        }

        textNormalPos = gOText.transform.localPosition;
    }
}
