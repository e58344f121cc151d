/*
 * Keeps this object at its own size while its parent is scaled, by setting its local scale to the
 * reciprocal of the parent's. While the parent's Y scale exceeds 1, it also moves the grandparent
 * up one unit per second.
 */
using UnityEngine;

public class DownScroll : MonoBehaviour
{
    private Transform parent;
    private Transform avatar;

    private Transform selfTransform;

    void Awake()
    {
        selfTransform = transform;
        parent = selfTransform.parent;
        avatar = parent.parent;
    }

    void Update()
    {
        if (parent.localScale != Vector3.one)
        {
            if (parent.localScale.y != 0)
            {
                Vector3 parentScale = parent.localScale;

                if (parentScale.y <= 0.2f)
                {
                }
                else if (parentScale.y > 1f)
                {
                    avatar.localPosition = avatar.localPosition + new Vector3(0f, Time.deltaTime, 0f);
                }

                // For a parent scale of (2, 2, 1) this gives (0.5, 0.5, 1), so the net scale is 1.
                selfTransform.localScale =  new Vector3(1/parentScale.x, 1/parentScale.y, 1/parentScale.z);

            }
            else
            {
                // A Y scale of zero can't be inverted, so the parent's scale is copied instead.
                selfTransform.localScale = parent.localScale;
            }
        }
        else
        {
            if (selfTransform.localScale != Vector3.one)
                selfTransform.localScale = Vector3.one;
        }
    }
}
