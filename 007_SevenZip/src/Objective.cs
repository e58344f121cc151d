/*
 * Holds one objective's definition and progress, with the description's %n% placeholder filled by
 * the maximum progress at construction. Writes through Progress are capped at the maximum.
 * Non-global objectives drop partial progress when constructed and when saved, so only complete or
 * global progress survives a save and reload. SaveJSON and LoadProgressFromJSON exchange only id,
 * progress and the active flag, while SaveProgressToCloud sends the id and the current progress.
 */
using System;
using UnityEngine;
using EvreRio.Net.Protocol;

public class Objective
{
  #region Constants
  /// <summary>
  /// Token in the description replaced with the maximum progress, e.g. "Win %n% races" with max 5
  /// becomes "Win 5 races".
  /// </summary>
  private const string NUMBER_REGEX = "%n%";

  public const string KEY_ID = "i";
  private const string KEY_GROUP_ID = "gid";
  private const string KEY_NAME = "n";
  private const string KEY_DESCRIPTION = "d";
  private const string KEY_PROGRESS = "p";
  private const string KEY_PROGRESS_MAX = "pm";
  private const string KEY_GLOBAL = "g";
  private const string KEY_PERIODICAL = "pr";
  private const string KEY_OBJECTIVE = "o";
  private const string KEY_NEED_COMPLETED = "nc";
  private const string KEY_ACTIVE = "a";
  private const string KEY_AWARD = "aw";
  private const string KEY_RANSOM = "r";
  private const string KEY_DIFFICULT = "df";
  private const string KEY_ICON = "i";
  private const string KEY_PRIORYTY = "pr";
  #endregion

  #region Fields
  private string m_id = string.Empty;
  private string m_groupId = string.Empty;
  private string m_name = string.Empty;
  private string m_description = string.Empty;
  private string[] m_needCompleated = null;
  private float m_progress = 0f;
  private float m_progressMaxValue = 0;

  private bool m_isGlobal = false;
  private bool m_isPeriodical = false;

  private bool m_isActive = false;
  private int m_award = 0;
  private int m_ransom = 0;

  private int m_difficult = 0;
  private int m_priority = 0;

  private IconType m_icon;
  #endregion

  public Objective(string id, string groupId, string name, string description, float progress, float maxProgress, string[] needCompleated, int award, int ransom, bool isGlobal, bool isPeriodical, bool active, int difficult, IconType icon, int priority = -1)
  {
    m_id = id;
    m_groupId = groupId;
    Name = name;
    // If description is null, Replace throws, and the catch stores the null as it is.
    try
    {
      Description = description.Replace(NUMBER_REGEX, maxProgress.ToString());
    }
    catch
    {
      Description = description;
    }
    // Partial progress is kept only for global objectives: progress 3 of 5 on a non-global
    // objective starts at 0, while 5 of 5 is kept.
    if (isGlobal || progress >= maxProgress)
    {
      m_progress = progress;
    }
    else
    {
      m_progress = 0f;
    }
    m_progressMaxValue = maxProgress;
    m_needCompleated = needCompleated;
    m_award = award;
    m_ransom = ransom;
    m_isGlobal = isGlobal;
    m_isPeriodical = isPeriodical;
    m_isActive = active;
    m_difficult = difficult;
    m_icon = icon;
    m_priority = priority;
  }

  #region Properties

  public string ID { get { return m_id; } }

  public string GroupID { get { return m_groupId; } }

  public string Name { get { return m_name; } set { m_name = value; } }
  public string Description { get { return m_description; } set { m_description = value; } }

  /// <summary>
  /// Caps at the maximum: with max 10, setting 12 stores 10. Lower values, including negatives, are
  /// stored unchanged.
  /// </summary>
  public float Progress { get { return m_progress; } set { if (value < m_progressMaxValue) m_progress = value; else m_progress = m_progressMaxValue; } }

  public float ProgressMaxValue { get { return m_progressMaxValue; } set { m_progressMaxValue = value; } }

  /// <summary>
  /// Fraction done, e.g. 3 of 4 gives 0.75. This is a float division, so a maximum of 0 gives NaN
  /// or Infinity rather than an exception.
  /// </summary>
  public float ProgressCoeff { get { return m_progress / m_progressMaxValue; } }

  /// <summary>
  /// With a maximum of 0, any non-negative progress counts as complete.
  /// </summary>
  public bool Comleated { get { return m_progress >= m_progressMaxValue; } }

  public string[] NeedCompleated { get { return m_needCompleated; } }

  public bool Global { get { return m_isGlobal; } }

  public bool Active { get { return m_isActive; } set { m_isActive = value; } }

  public int Award { get { return m_award; } }

  public int Ransom { get { return m_ransom; } }

  public int Difficult { get { return m_difficult; } }

  public IconType Icon { get { return m_icon; } }

  public bool Periodical { get { return m_isPeriodical; } }

  public int Priority { get { return m_priority; } set { m_priority = value; } }
  #endregion

  #region Public methods

  public void ForceSetComplete()
  {
    m_progress = m_progressMaxValue;
  }

  public void ResetObjective()
  {
    m_progress = 0;
  }

  public JSONObject SaveJSON()
  {
    JSONObject json = new JSONObject();
    json.type = JSONObject.Type.OBJECT;

    json.AddField(KEY_ID, m_id);
    if (Comleated)
    {
      json.AddField(KEY_PROGRESS, m_progressMaxValue);
    }
    else
    {
      // Matches the constructor: incomplete non-global progress is saved as 0.
      json.AddField(KEY_PROGRESS, (m_isGlobal ? m_progress : 0));
    }
    json.AddField(KEY_ACTIVE, m_isActive ? 1 : 0);

    return json;
  }

  public void LoadProgressFromJSON(JSONObject json)
  {
    // Goes through the Progress setter, so a loaded value above the current maximum is capped.
    Progress = (float)json.GetField(KEY_PROGRESS).n;
    // Only a stored value of exactly 1 means active.
    Active = json.GetField(KEY_ACTIVE).n == 1 ? true : false;
  }

  public ActiveObjectiveMsg SaveProgressToCloud()
  {
    var msg = new ActiveObjectiveMsg();
    msg.objectiveCode = ID;
    // Unlike SaveJSON, this sends the current progress even for incomplete non-global objectives.
    msg.progress = Progress;

    return msg;
  }
  #endregion
}
