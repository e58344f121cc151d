/*
 * Queues completed tasks during survival levels and plays an applause clip for each in turn, at
 * least CALL_TIME seconds apart. It hides its interpolated panel HIDE_TIME seconds after the last
 * show, once the panel is fully visible. Outside survival, or if setup in Awake throws, the
 * component disables itself so Update never runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TaskNotificator : MonoBehaviour, IInterpolationListener
{
    public static TaskNotificator Instance { get; private set; }

    private inGameScroll scroll;
    private Interpolator m_interpolator;
    private float m_time;
    private List<Task> m_tasks = new List<Task>();

    /// <summary>
    /// Both delays are measured from m_time, the time of the last show.
    /// </summary>
    private const float HIDE_TIME = 4;
    private const float CALL_TIME = 4.5f;

    private void Awake()
    {
        if (!LevelController.IsSurvival)
        {
            enabled = false;
            return;
        }
        try
        {
            m_interpolator = GetComponent<Interpolator>();
            m_interpolator.SetState(InterpolationState.Hide);
            m_interpolator.SetListener(this);
            Instance = this;
            scroll = GetComponentInChildren<inGameScroll>();
            scroll.Hide();
        }
        catch (Exception e)
        {
            Debug.LogError("task notificator didn't initialize. Exception text \"" + e.ToString() + "\"");
            enabled = false;
        }
        // Starting at 0 means the first queued task plays once Time.time passes 4.5 seconds.
        m_time = 0;
    }

    public void TaskCompleted(Task task)
    {
        m_tasks.Add(task);
    }

    public void ForceHide()
    {
        if (m_interpolator == null || !enabled) return;
        // float.MinValue keeps m_time plus either delay below Time.time, so in Update the next
        // queued task plays at once and a fully visible panel starts hiding.
        m_time = float.MinValue;
        while (m_tasks.Count > 0)
        {
            m_tasks.RemoveAt(0);
        }
        scroll.Hide();
    }

    public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        if (state == InterpolationState.Hide)
        {
            scroll.Hide();
        }
    }

    private void ShowObjective(Task task)
    {
        SoundsPlayer.Instance.PlayClip(
            ObjectsSourcesStorage.Instance.AudioSourceApplause,
            SoundsManager.Instance.GetRandomClipFromFolder("Applause"),
            QueueType.NotEnqueueForce);
        // Restarts both delays from now.
        m_time = Time.time;
    }

    private void Update()
    {
        // Takes at most one task per frame, in the order they were queued.
        if (m_tasks.Count > 0 && m_time + CALL_TIME < Time.time)
        {
            ShowObjective(m_tasks[0]);
            m_tasks.RemoveAt(0);
        }

        if (m_interpolator.GetState() == InterpolationState.FullVisible && m_time + HIDE_TIME < Time.time)
        {
            m_interpolator.SetState(InterpolationState.Hide);
            m_interpolator.Play();
        }
    }
}
