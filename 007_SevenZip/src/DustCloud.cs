/*
 * Fades the sprite's alpha linearly from 1 to 0 over one second, then destroys the game object;
 * for example, at 0.25 s alpha is 0.75.
 */
using UnityEngine;

public class DustCloud : MonoBehaviour 
{
    #region Constants

        private const float HIDE_TIME = 1.0f;

    #endregion

    #region Fields

        private Color color = new Color(1, 1, 1, 1);

        private float time;

        private exSprite sprite;
        
    #endregion

    #region MonoBehaviour

    void Awake()
    {
        sprite = GetComponent<exSprite>();
    }

    void Update()
    {
        time += Time.deltaTime;
        if (time > HIDE_TIME)
        {
            GameObject.Destroy(gameObject);
            return;
        }
        color.a = 1 - time / HIDE_TIME;
        sprite.color = color;
    }

    #endregion

}
