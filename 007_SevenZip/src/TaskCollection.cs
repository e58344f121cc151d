/*
 * Groups the tasks of one location type with its medal thresholds and chooses which of them are
 * active. IdentifyCurrentTasks finds a whole-number progress level, then picks up to the requested
 * count of tasks at that level, at most one per concrete task type. It resets the current progress
 * of each task it picks. Once the last task is completed, the search starts at performAgainFrom
 * instead of zero.
 */
using System;
using UnityEngine;

public class TaskCollection : MonoBehaviour
{
	[Serializable]
	public class StepsOfAwards
	{
		[SerializeField]
		public int countForBronse;
		[SerializeField]
		public int countForSilver;
		[SerializeField]
		public int countForGold;
	}	
	
	[SerializeField] private LocationType locationType;
    [SerializeField] private Task[] tasks;
    [SerializeField] private int performAgainFrom; // эти задачи активируются после выполнения всех предыдущих
	[SerializeField] private StepsOfAwards stepsOfAwards;
    [SerializeField] private string id_prefix = "?_";
    
    public LocationType LocationType { get { return locationType; } }
	/// <summary>
	/// Builds a new layout object on every read from the three serialized thresholds.
	/// </summary>
	public Medals.MissionsCountLayout AwardLayout { get { return new Medals.MissionsCountLayout(stepsOfAwards.countForBronse, stepsOfAwards.countForSilver, stepsOfAwards.countForGold); }}
	/// <summary>
	/// Counts every task in the collection whose Progress has reached 1 or more, not only the
	/// active ones.
	/// </summary>
	public int CompletedTasks { get
		{
			int result = 0;
			foreach(var item in tasks)
			{
				if(item.Progress >= 1)
					result++;
			}
			return result;
		}}
	public Task[] AllTasks { get { return tasks; }}

    public Task[] IdentifyCurrentTasks(int count)
    {
        // With an empty task list, the returned array holds only nulls.
        Task[] result = new Task[count];

        if (tasks.Length > 0)
        {
			int start = 0;
			// When the last task has Progress of at least 1, the search starts at
			// performAgainFrom, so the tasks before it are skipped.
			if(tasks[tasks.Length - 1].Progress >= 1)
				start = performAgainFrom;

            // Takes the floored progress of the start task, then stops at the first later task
            // with a lower floor. Example: floors 1,1,0,0 give level 0 at index 2.
            float minProgerss = Mathf.Floor(tasks[start].Progress);
			int minProgressIndex = start;
            for (int i = start + 1; i < tasks.Length; i++)
            {
                float tp = Mathf.Floor(tasks[i].Progress);
                if (tp < minProgerss)
                {
                    minProgerss = tp;
                    minProgressIndex = i;  break;
                }
            }

            int count_ = 0;
            int minint = Mathf.RoundToInt(minProgerss);
            // Collects tasks from that index onward whose floored progress equals the chosen
            // level.
            for (int i = minProgressIndex; i < tasks.Length; i++)
            {
                int p = Mathf.FloorToInt(tasks[i].Progress);
                if (p == minint)
                {
                    bool isType = true;
                    Type type = tasks[i].GetType();
                    // A task whose concrete type is already among the picked ones is skipped, so
                    // at most one active task per type exists.
                    for (int j = 0; j < count_; j++)
                    {
                        if (result[j] != null && result[j].GetType().Equals(type))
                        {
                            isType = false;
                            break;
                        }
                    }

                    if (isType)
                    {
                        result[count_] = tasks[i];
                        // Picking a task calls ResetCurrentProgress on it, so calling this method
                        // also changes task state.
                        result[count_].ResetCurrentProgress();
                        count_++;
                        if (count_ >= count)
                            break;
                    }
                }
            }

            // Unfilled slots stay null, and callers check for null.
            for (int i = count_; i < count; i++)
				result[i] = null;
        }

        return result;
    }
}
