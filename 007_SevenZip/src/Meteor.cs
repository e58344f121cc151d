/*
 * Moves one meteor sprite from its starting local position toward endPos at speed units per
 * second, then hides and resets it.
 */
using UnityEngine;

public class Meteor : MonoBehaviour 
{
    [SerializeField]
    private float speed = 0.4f;
    [SerializeField]
    private Transform endPos;

    private Transform selfTransform;
    private Vector3 startPos;
    private exSprite sprite;
    private bool isMoving;
	
    public void Show()
    {
        // A meteor already in flight ignores Show, so it is not restarted.
        if (isMoving)
            return;

        selfTransform.localPosition = startPos;
        sprite.enabled = isMoving = true;
    }

    public void Hide()
    {
        
        sprite.enabled = isMoving = false;
        selfTransform.localPosition = startPos;
    }

    private void Update()
    {
        if (!isMoving)
            return;
        
        selfTransform.localPosition = MathUtil.MoveTowards(selfTransform.localPosition, endPos.localPosition, Time.deltaTime * speed);
        // Reaching endPos triggers Hide, which puts the meteor back at its start and frees it for
        // the next Show.
        if (selfTransform.localPosition == endPos.localPosition)
            Hide();
    }

    private void Awake()
    {
        selfTransform = transform;
        // The local position at Awake becomes the start point each flight returns to.
        startPos = selfTransform.localPosition;
        sprite = GetComponent<exSprite>();
    }
}
