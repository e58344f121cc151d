/*
 * Fills the icon sprite and star sprites from this object's children, and exposes a completion
 * flag backed by the visibility of a separate sprite.
 */
using System;
using UnityEngine;

public class RSIconController : IconController {

    [SerializeField]
    protected exSprite compleateSprite;

    #region Methods

    private void Awake()
    {
        try
        {
            m_icon = transform.GetComponent<exSprite>();
            // Every child but one counts as a star: three children look up Star1 and Star2. A
            // missing name throws inside the try, which only logs the error.
            int stars = transform.GetChildCount() - 1;
            m_stars = new exSprite[stars];

            for (int i = 0; i < stars; i++)
            {
                string starString = "Star" + (i + 1);
                m_stars[i] = transform.Find(starString).GetComponent<exSprite>();
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Icon controller didn't initialize. Exception text " + e.ToString());
        }
    }

    #endregion

    public bool Completed
    {
        get
        {
            return compleateSprite.enabled;
        }
        set
        {
            compleateSprite.enabled = value;
        }
    }
}
