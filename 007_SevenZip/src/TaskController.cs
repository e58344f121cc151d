/*
 * Singleton that runs the survival tasks through a level. On level start it asks the
 * TaskCollection of the last chosen location for up to three current tasks and starts them. It
 * updates them every LateUpdate while a level plays and routes points to them by task type. On
 * level end it ends them and reports the location's completed count to Medals. It also converts
 * task progress to and from cloud objective messages, registers with MainThread in Start, and
 * pushes each collection's medal layout and completed count to Medals in Awake.
 */
using EvreRio.Net.Protocol;
using System;
using UnityEngine;
using System.Collections.Generic;

public class TaskController : MonoBehaviour, IMainThread
{
    /// <summary>
    /// Slot count used for currentTasks, for the bounds in GetTask and for each collection's
    /// selection.
    /// </summary>
    public const int maxTasks = 3;

	void IMainThread.LevelStart ()
	{      
        IdentifyCurrentTasks();
        foreach(var item in currentTasks)
        {
            if (item != null)
            item.LevelStart();
        }
        // levelStarted lets LevelEnd act only for a level that was started, and only once.
        levelStarted = true;
    }

	void IMainThread.LevelEnd ()
	{
		if (levelStarted) {
			foreach (var item in currentTasks) {
                if (item != null)
                    item.LevelEnd ();
			}
			CheckForAwards ();
			levelStarted = false;
		}
	}
    
	void IMainThread.PlayerDeath ()
	{
		
	}

	void IMainThread.PlayerFinish ()
	{
		
	}

	void IMainThread.PlayerDeathStart ()
	{
		
	}

	[SerializeField]
    private TaskCollection[] tasks;
    /// <summary>
    /// Replaced as a whole by IdentifyCurrentTasks; any slot may be null.
    /// </summary>
    private Task[] currentTasks = new Task[3];
    private bool levelStarted = false;

	private static TaskController instance = null;
	public static TaskController Instance 
	{ 
		get { 
            // If no instance exists yet, creates a new GameObject carrying this component.
            if (instance == null)
                instance = new GameObject("TaskController").AddComponent<TaskController>();
            return instance; 
		} 
	}

    public int CompletedTasksCount
    {
        get
        {
            int result = 0;
            foreach (TaskCollection item in tasks)
            {
                foreach (var item_ in item.AllTasks)
                {
                    if(item_.Progress >= 1)
                        result++;
                }
            }
            return result;
        }
    }

    public void IdentifyCurrentTasks()
    {
        // Only the first collection with the matching location type is used; with no match every
        // slot is null.
        var type = LocationManager.GetLastChoosedLocation();
        foreach (var item in tasks)
        {
            if (item.LocationType == type)
            {
                currentTasks =item.IdentifyCurrentTasks(maxTasks);
                return;
            }
        }
        currentTasks = new Task[maxTasks];
    }

	public void CheckForAwards()
    {
		LocationType type = LocationManager.GetLastChoosedLocation();
		foreach (var item in tasks)
		{
			if (item.LocationType == type)
			{
				// The count covers all tasks in the collection, not only the current ones.
				Medals.Instance.ReceiveCompletedMissionsCountOnLocation(item.CompletedTasks, type);
				break;
			}
		}
    }

    public Task GetTask(int index)
    {
        // Indices outside 0..maxTasks-1 return null instead of throwing.
        if (index > -1 && index < maxTasks)
            return currentTasks[index];
        return null;
    }

    public void AddPoint<T>(int points) where T : Task
    {
        // Points reported while no level is playing are dropped.
        if (MainThread.GetInstance().IsLevelPlaying)
        {
            for (int i = 0; i < maxTasks; i++)
            {
                // Only the first current task of type T, including subclasses of T, gets the
                // points and a UI flash.
                if (currentTasks[i] is T)
                {
                    currentTasks[i].AddPoints(points);
                    TasksUI.Instance.Flash(i);
                    return;
                }
            }
        }
    }

    public void LoadTasksFromCloud(List<PlayerObjectiveMsg> tasksFromCloud)
    {
        if (tasksFromCloud == null)
            return;

        // Each message is matched by objectiveCode against task IDs in every collection; break
        // leaves only the innermost loop, so matching tasks in several collections all get the
        // progress.
        foreach (var item in tasksFromCloud)
        {
            foreach (TaskCollection item_2 in tasks)
            {
                foreach (var item_3 in item_2.AllTasks)
                {
                    if (item.objectiveCode == item_3.ID)
                    {                        
						item_3.Progress = item.progress;
                        break;
                    }      
                }
            }
        }

		// After loading, medals are refreshed for the last chosen location and for every
		// LocationType.
		CheckForAwards ();
		foreach (var item in Enum.GetValues(typeof(LocationType)))
		{
			Medals.Instance.RefreshCounts((LocationType)item);
		}
    }

    public List<PlayerObjectiveMsg> SaveTasksToCloud()
    {
        var result = new List<PlayerObjectiveMsg>();

        foreach (TaskCollection item in tasks)
        {
            // This selection also resets the current progress of the tasks it picks; active marks
            // whether a task is among them.
            Task[] activeTasks = item.IdentifyCurrentTasks(maxTasks);
            foreach (var item_2 in item.AllTasks)
            {
                bool active = false;
                for (int i = 0; i < activeTasks.Length; i++)
                {
                    if (activeTasks[i] != null && activeTasks[i].ID == item_2.ID)
                    {
                        active = true;
                        break;
                    }
                }

                result.Add(new PlayerObjectiveMsg
                {
                    objectiveCode = item_2.ID,
                    progress = item_2.Progress,
                    active = active
                });
            }
        }

        return result;
    }

    #region MonoBehaviour

    private void Awake()
    {
        // Awake sets the singleton, so a scene instance takes over from any lazily created one.
        instance = this;
		foreach (var item in tasks)
		{
			Medals.Instance.SetMissionsCountLayout (item.AwardLayout, item.LocationType);
			Medals.Instance.ReceiveCompletedMissionsCountOnLocation(item.CompletedTasks, item.LocationType);
		}
    }

	void Start ()
	{
		if(MainThread.GetInstance() != null)
            MainThread.GetInstance().AddListener(this);
	}

    private void LateUpdate()
    {
        MainThread mainThread = MainThread.GetInstance();
        // Tasks only advance while MainThread exists and reports a level playing.
        if (mainThread != null && mainThread.IsLevelPlaying)
        {
            foreach (Task item in currentTasks)
            {
                if (item != null)
                    item.UpdateLogic();
            }
        }
    }

    #endregion
}
