/*
 * Draws one task slot. It shows or hides its child sprites depending on whether TaskController
 * holds a task in its slot, and marks a complete task with a sprite. Every frame it eases the icon
 * scale toward a size between the icon's original scale and twice that, in proportion to progress.
 * Flash jumps the icon to a slightly larger size, and UpdateInfo then moves it back gradually.
 */
using UnityEngine;

public class TaskSlotUI : MonoBehaviour
{
	private exPlane[] exSprites;
	
	[SerializeField]
	private IconController icon;
	[SerializeField]
	private exSprite completSprite;
	
	private bool showed = false;
	
	private Vector2 normalScale;
	private Vector2 maxScale;
	
	private Vector2 currentScale;
	
    /// <summary>
    /// Both read TaskController.Instance on every access, so they follow task changes without
    /// caching.
    /// </summary>
    private Task currentObjective { get { return TaskController.Instance.GetTask(slot); } }
    private float currentProgress { get { var task = TaskController.Instance.GetTask(slot); return task != null ? task.CurrentProgress : 0; }}
    /// <summary>
    /// Stays -1 until Show is called; UpdateInfo ignores slots outside 0..2.
    /// </summary>
    private int slot = -1;
    
	public void Show(int slotId)
	{
		slot = slotId;
        if (currentObjective != null)
        {
            foreach (var item in exSprites)
            {
                item.enabled = true;
            }
            
            completSprite.enabled = currentProgress >= 1;
            showed = true;           
        }
        else
        {
            Hide();            
        }
	}
	
	public void Hide()
	{
		foreach (var item in exSprites)
		{
			item.enabled = false;
		}
		showed = false;
	}
	
	public void Flash()
	{
		float step = currentProgress + 0.2f;
		// Example: progress 0.5 gives step 0.7 and 1.7 times the normal scale; at progress 1 the
		// step clamps to 1.
		step = MathUtil.Max(0, step);
		step = MathUtil.Min(1, step);
		icon.Scale = MathUtil.Lerp(normalScale, maxScale, step);
	}
	
	private void UpdateInfo()
	{
		if (slot < 0 || slot >= 3 || !showed)
		    return;

        if (currentObjective == null)
            return;
        
		float step = currentProgress;
		
		step = MathUtil.Max(0, step);
		step = MathUtil.Min(1, step);
		
		currentScale = MathUtil.Lerp(normalScale, maxScale, step);
		// Exceptions thrown in this block are caught and ignored, leaving the slot as it was for
		// that frame.
		try
		{
            if (currentObjective != null)
            {
                // Show runs every frame, re-enabling the sprites and refreshing the complete
                // marker.
                Show(slot);
                icon.SetIcon(currentObjective.IconTypeInUI);
                
                if (completSprite.enabled != currentObjective.CurrentProgress >= 1)
                    completSprite.enabled = currentObjective.CurrentProgress >= 1;
                
                if (icon.Scale != currentScale)
                    icon.Scale = MathUtil.MoveTowards(icon.Scale, currentScale, Time.deltaTime * 0.001f);
            }
            else
            {
                Hide();
            }
		}
		catch
		{
			
		}
	}
	
	private void Awake()
	{
		exSprites = GetComponentsInChildren<exPlane>();
		
		// The icon's scale at Awake is the minimum, and the maximum is twice that.
		normalScale = icon.Scale;
		maxScale = normalScale * 2;
		showed = false;
	}
	
	private void Update()
	{
		UpdateInfo();
	}
}
