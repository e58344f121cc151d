/*
 * Runs the level-picker menu: a map of level-pack buttons joined by spline paths, and a grid of
 * level buttons for one chosen pack. Awake sets the singleton, finds the UI camera, builds one
 * pack button per LevelPack value, and then hides the screen. ShowLevelPacks destroys any level
 * buttons and old splines, places the pack buttons at fixed viewport points and builds fresh
 * splines. ShowLevels hides the map, shows the LevelPackSprite banner and creates new level
 * buttons. Both methods record the view in MainMenuStats.LastLevelPack. Neighbouring packs are
 * reached by adding or subtracting one from the enum, so the code relies on consecutive enum
 * values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelPickerScreen : MenuScreen
{
	private const float				BUTTONS_Z_POS = -0.3f;
	
	/// <summary>
	/// Local z for the survival button, kept apart from the BUTTONS_Z_POS that the other pack
	/// buttons use.
	/// </summary>
	private const float				SURVIVAL_Z_POS = 3.0f;
	
	[SerializeField]
	private GameObject				levelPackButton;

	[SerializeField] 
	private GameObject				survivalPackButton;
	
	[SerializeField]
	private GameObject				levelButton;
	
	[SerializeField]
	private LevelPackSprite			levelPackSprite;

	[SerializeField] 
	private GameObject				splinePrefab;
	
	[SerializeField] 
	private ComicsButtonManager		comicsButtonReplayManager;

	/// <summary>
	/// Holds one entry per enum value and is filled only in Awake. The survival entry is a
	/// SurvivalButton stored as its LevelPackButton base.
	/// </summary>
	private Dictionary<Constants.LevelPack, LevelPackButton> 	levelPackButtonList;

	/// <summary>
	/// Each entry holds the path into a pack from the pack one enum value below it. Every
	/// ShowLevelPacks call destroys these paths and builds them again.
	/// </summary>
	private Dictionary<Constants.LevelPack, MapSpline> 			splines;

	/// <summary>
	/// Each entry holds the path from a pack to the survival button, keyed by the source pack
	/// rather than by SURVIVAL.
	/// </summary>
	private Dictionary<Constants.LevelPack, MapSpline> 			survSplines;	
	
	// Current state level pack 
	private Constants.LevelPack										currentLevelPack;
	
	private List<LevelButton>										levelButtonsList;

	private Camera													cam;
	
	#region Singleton
	
	private static LevelPickerScreen 	instance;
	
	public static LevelPickerScreen Instance { get { return instance; } }
	
	#endregion

	public Constants.LevelPack	LevelPack
	{
		get
		{
			return currentLevelPack;
		}
	}
	
	public Camera CurrentCamera
	{
		get
		{
			return cam;
		}
	}
	
	private void Awake()
	{
		instance = this;
		// The UI camera is found by its tag, and all layout here converts viewport coordinates
		// through it.
		cam = GameObject.FindGameObjectWithTag("UI_Camera").camera;
		levelPackButtonList = new Dictionary<Constants.LevelPack, LevelPackButton>();
		CreateLevelPackButtons();
		// Calling OnHide last makes the screen start hidden while its root object stays active.
		OnHide();
	}
	
	public override void OnShow ()
	{
		gameObject.SetActiveRecursively(true);
		MenuMap.Instance.OnShow();

        // The banner takes its scale from the BARRIER button's sprite so that both appear the same
        // size.
        float scale = levelPackButtonList[Constants.LevelPack.BARRIER].transform.GetComponent<exSprite>().scale.x;
        levelPackSprite.SetScale(scale);
        comicsButtonReplayManager.Show();
	}

	public override void OnHide ()
	{
		HideLevelPacks();
		MenuMap.Instance.OnHide();
		// This turns off the whole hierarchy, and the next line turns the root back on. The
		// component stays active while every child is hidden.
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
        comicsButtonReplayManager.Hide();
	}
	
	public void ShowLevels(Constants.LevelPack id)
	{
		MainMenuStats.LastLevelPack = (int)id;
		// A pack number above the loaded resource count falls back to the pack map.
		if (MainMenuStats.LastLevelPack > LevelPackManager.Instance.ResourcesCount)
		{
			ShowLevelPacks();
			return;
		}

	    // Destroys the previous pack's level buttons one at a time from the front until the list
	    // is empty.
	    if (levelButtonsList != null)
	    {
	        while (levelButtonsList.Count > 0)
	        {
	            if (levelButtonsList[0].gameObject != null)
	                Destroy(levelButtonsList[0].gameObject);
	            levelButtonsList.Remove(levelButtonsList[0]);
	        }
	    }

	    currentLevelPack = id;
		levelPackSprite.Show();
		
		HideLevelPacks();

	    if (levelButtonsList != null)
	    {
	        while (levelButtonsList.Count > 0)
	        {
	            if (levelButtonsList[0].gameObject != null)
	                Destroy(levelButtonsList[0].gameObject);
	            levelButtonsList.Remove(levelButtonsList[0]);
	        }
	    }
	    levelButtonsList = new List<LevelButton>();
		
		// A button opens when its index is below progress + 1, so progress 3 opens levels 1 to 4.
		int levelPackProgress = LevelLoader.Instance.GetLevelPackProgress(id);
	    int extremeIndex = LevelLoader.Instance.ExtremeIndex(id);
		
		for (int i = 0; i < LevelPackManager.Instance[id].LevelsCount; ++i)
		{
		    levelButtonsList.Add(CreateLevelButtons());
		    levelButtonsList[i].Number = i + 1;
		    levelButtonsList[i].transform.parent = this.transform;
		    Vector3 pos;
		    pos = new Vector3();
		    // Works out the column in a row of five. For i = 0 to 4, s is 2, 1, 0, -1, -2, and x =
		    // centre - s*1.3*width, so level 1 is 2.6 widths left of centre and level 5 is 2.6
		    // widths right. Levels 1 to 5 sit at 58% of the height, and every level from 6 on
		    // shares the 36% row.
		    int s = -((i+1) % 5);
		    if (s == 0)
		        s = -5;
		    s += 3;
		    pos.x = cam.ViewportToWorldPoint(new Vector3(0.5f, 0.0f, 1.0f)).x - s
		            * 1.3f * levelButtonsList[0].Width;
		    pos.y = i + 1 > 5
		        ? cam.ViewportToWorldPoint(new Vector3(0.0f, 0.36f, 1.0f)).y
		        : cam.ViewportToWorldPoint(new Vector3(0.0f, 0.58f, 1.0f)).y;

		    pos.z = BUTTONS_Z_POS;
		    levelButtonsList[i].transform.position = pos;
		    // The comparison is 1-based, so levels from extremeIndex onward are marked Extreme.
		    // HERMES is skipped here because the loop below marks all of its levels.
		    if (i + 1 >= extremeIndex && id != Constants.LevelPack.HERMES)
		    {
		        levelButtonsList[i].Extreme = true;
		    }
		    levelButtonsList[i].Opened = i < levelPackProgress+1;
			
		}
		if(id == Constants.LevelPack.HERMES)
			for(int i = 0; i < LevelPackManager.Instance[id].LevelsCount; ++i)
				levelButtonsList[i].Extreme = true;
		
	}
	
	private void CreateLevelPackButtons()
	{
		// Makes one button per enum value. SURVIVAL uses its own prefab and z, and every button
		// starts hidden.
		foreach(Constants.LevelPack pack in Enum.GetValues(typeof(Constants.LevelPack)))
		{
			if(pack == Constants.LevelPack.SURVIVAL)
			{
				Transform b = ((GameObject)Instantiate(survivalPackButton)).transform;
				b.parent = this.transform;
				SurvivalButton button = b.GetComponent<SurvivalButton>();
				button.SetLevelPack(pack);
				button.Hide();
				levelPackButtonList.Add(pack, button);
				Vector3 pos = new Vector3(0f, 0f, SURVIVAL_Z_POS);
				b.localPosition = pos;
			}
			else
			{		
				Transform b = ((GameObject)Instantiate(levelPackButton)).transform;
				b.parent = this.transform;
				LevelPackButton button = b.GetComponent<LevelPackButton>();
				button.SetLevelPack(pack);
				button.Hide();
				levelPackButtonList.Add(pack, button);
				Vector3 pos = new Vector3(0f, 0f, BUTTONS_Z_POS);
				b.localPosition = pos;
			}
		}
	}
	
	public void ShowLevelPacks()
	{
		// 0 records that the map, not a pack's levels, is being shown.
		MainMenuStats.LastLevelPack = 0;
		HideLevelPacks();
		levelPackSprite.Hide();
		currentLevelPack = Constants.LevelPack.SURVIVAL;

        if (levelButtonsList != null)
        {
            while (levelButtonsList.Count > 0)
            {
                if (levelButtonsList[0].gameObject != null)
                    Destroy(levelButtonsList[0].gameObject);
                levelButtonsList.Remove(levelButtonsList[0]);
            }
        }

	    // The old spline objects are destroyed before the dictionaries are replaced; otherwise
	    // each call would leave another set of paths in the scene.
	    if (splines != null)
	    {
	        foreach (var spline in splines)
	        {
	            Destroy(spline.Value.gameObject);
	        }
	        splines.Clear();
	    }
	    if (survSplines != null)
	    {
	        foreach (var spline in survSplines)
	        {
	            Destroy(spline.Value.gameObject);
	        }
	        survSplines.Clear();
	    }
	    splines = new Dictionary<Constants.LevelPack, MapSpline>();
		survSplines = new Dictionary<Constants.LevelPack, MapSpline>();

	    foreach (var p in levelPackButtonList)
	    {
	        p.Value.Show();

	        Vector3 pos = p.Value.transform.position;

	        // Each pack has a fixed viewport anchor. The button keeps its z, and packs without a
	        // case keep their current x and y.
	        switch (p.Value.LevelPack)
	        {
                case Constants.LevelPack.RUNNER:
	                    pos.x = cam.ViewportToWorldPoint(new Vector3(0.25f, 0.0f, 1.0f)).x;
	                    pos.y = cam.ViewportToWorldPoint(new Vector3(0.0f, 0.55f, 1.0f)).y;
	                    break;
	            case Constants.LevelPack.BARRIER:
	                    pos.x = cam.ViewportToWorldPoint(new Vector3(0.4f, 0.0f, 1.0f)).x;
	                    pos.y = cam.ViewportToWorldPoint(new Vector3(0.0f, 0.775f, 1.0f)).y;
	                break;
                case Constants.LevelPack.SHEEP:
	                    pos.x = cam.ViewportToWorldPoint(new Vector3(0.65f, 0.0f, 1.0f)).x;
	                    pos.y = cam.ViewportToWorldPoint(new Vector3(0.0f, 0.75f, 1.0f)).y;
	                break;			
                case Constants.LevelPack.POWERLIFTER:
	                    pos.x = cam.ViewportToWorldPoint(new Vector3(0.765f, 0.0f, 1.0f)).x;
	                    pos.y = cam.ViewportToWorldPoint(new Vector3(0.0f, 0.53f, 1.0f)).y;
	                break;
                case Constants.LevelPack.ROPERS:
	                    pos.x = cam.ViewportToWorldPoint(new Vector3(0.74f, 0.0f, 1.0f)).x;
	                    pos.y = cam.ViewportToWorldPoint(new Vector3(0.0f, 0.315f, 1.0f)).y;
	                break;
                case Constants.LevelPack.BULLMAN:
	                    pos.x = cam.ViewportToWorldPoint(new Vector3(0.52f, 0.0f, 1.0f)).x;
	                    pos.y = cam.ViewportToWorldPoint(new Vector3(0.0f, 0.23f, 1.0f)).y;
	                break;
                case Constants.LevelPack.HERMES:
                        pos.x = cam.ViewportToWorldPoint(new Vector3(0.305f, 0.0f, 1.0f)).x;
                        pos.y = cam.ViewportToWorldPoint(new Vector3(0.0f, 0.30f, 1.0f)).y;
                    break;
                case Constants.LevelPack.SURVIVAL:
                        pos.x = cam.ViewportToWorldPoint(new Vector3(0.51f, 0.0f, 1.0f)).x;
                        pos.y = cam.ViewportToWorldPoint(new Vector3(0.0f, 0.49f, 1.0f)).y;
                    break;
                default:
	                break;                
	        }

	        p.Value.transform.position = pos;

	        // The distance in world units by which the spline's middle control points are pushed
	        // off the straight line.
	        var offset = 0.4f;
	        // Builds a four-point path from the previous pack's button (point 0) to this one
	        // (point 3). The end offsets use this button's size, and points 1 and 2 are pulled off
	        // the line by offset. For BARRIER, point 1 lies 30% along, moved +0.4 in x, and point
	        // 2 lies 60% along, moved -0.4. RUNNER and SURVIVAL get no incoming path.
	        if (p.Value.LevelPack != Constants.LevelPack.RUNNER && p.Value.LevelPack != Constants.LevelPack.SURVIVAL)
	        {
                GameObject o = ((GameObject)Instantiate(splinePrefab, new Vector3(0f, 0f, 4.0f), Quaternion.identity));
	            var spline = o.GetComponent<MapSpline>();
	            spline.transform.localScale = new Vector3(p.Value.Scale*0.8f, p.Value.Scale*0.8f, p.Value.Scale*0.8f);
	            Vector2[] points = new Vector2[4];
	            // The implicit Vector3 to Vector2 conversion drops z.
	            points[0] = levelPackButtonList[(Constants.LevelPack) (p.Value.LevelPack-1)].transform.position;
	            points[3] = pos;
	            switch (p.Value.LevelPack)
	            {
	                case Constants.LevelPack.BARRIER:
	                    points[0] += new Vector2(p.Value.Width*-0.2f, p.Value.Heigth*0.5f);
	                    points[3] += new Vector2(p.Value.Width*-0.5f, p.Value.Heigth*-0.3f);
	                    points[1] = MathUtil.Lerp(points[0], points[3], 0.3f);
	                    points[1] += new Vector2(offset, 0f);
	                    points[2] = MathUtil.Lerp(points[0], points[3], 0.6f);
	                    points[2] += new Vector2(-offset, 0f);
	                    break;
                    case Constants.LevelPack.SHEEP:
	                    points[0] += new Vector2(p.Value.Width * 0.5f, p.Value.Heigth * 0.2f);
	                    points[3] += new Vector2(p.Value.Width * -0.5f, p.Value.Heigth * -0.3f);
	                    points[1] = MathUtil.Lerp(points[0], points[3], 0.4f);
	                    points[1] += new Vector2(0.0f, offset);
	                    points[2] = MathUtil.Lerp(points[0], points[3], 0.75f);
	                    points[2] += new Vector2(0.0f, -offset);
	                    break;
                    case Constants.LevelPack.POWERLIFTER:
	                    points[0] += new Vector2(p.Value.Width * 0.5f,p.Value.Heigth * -0.35f);
	                    points[3] += new Vector2(0, p.Value.Heigth * 0.5f);
	                    points[1] = MathUtil.Lerp(points[0], points[3], 0.25f);
	                    points[1] += new Vector2(offset, 0.0f);
	                    points[2] = MathUtil.Lerp(points[0], points[3], 0.6f);
	                    points[2] += new Vector2(-offset, 0.0f);
	                    break;
						
                    case Constants.LevelPack.ROPERS:
	                    points[0] += new Vector2(0f, p.Value.Heigth * -0.5f);
	                    points[3] += new Vector2(p.Value.Width * 0.1f, p.Value.Heigth * 0.5f);
	                    points[1] = MathUtil.Lerp(points[0], points[3], 0.4f);
	                    points[1] += new Vector2(0.0f, 0.0f);
	                    points[2] = MathUtil.Lerp(points[0], points[3], 0.75f);
	                    points[2] += new Vector2(offset, 0.0f);
	                    break;
                    case Constants.LevelPack.BULLMAN:
	                    points[0] += new Vector2(p.Value.Width * -0.5f, p.Value.Heigth * 0.4f);
	                    points[3] += new Vector2(p.Value.Width * 0.5f, p.Value.Heigth * -0.25f);
	                    points[1] = MathUtil.Lerp(points[0], points[3], 0.3f);
	                    points[1] += new Vector2(0f, offset);
	                    points[2] = MathUtil.Lerp(points[0], points[3], 0.8f);
	                    points[2] += new Vector2(0f, offset*2);
	                    break;
                    case Constants.LevelPack.HERMES:
	                    points[0] += new Vector2(p.Value.Width * -0.5f, p.Value.Heigth * -0.4f);
	                    points[3] += new Vector2(p.Value.Width * 0.35f, p.Value.Heigth * -0.5f);
	                    points[1] = MathUtil.Lerp(points[0], points[3], 0.7f);
	                    points[1] += new Vector2(offset, offset);
	                    points[2] = MathUtil.Lerp(points[0], points[3], 0.6f);
	                    points[2] += new Vector2(-0.0f, 0.0f);
	                    break;
	            }

	            spline.Points = points;
	            // Point spacing grows with the button scale, for example 15 world units at scale
	            // 1. The path shows as opened when the pack it leads to is opened.
	            spline.Distance = p.Value.Scale*15f;
	            spline.Opened = p.Value.Opened;
	            spline.BuildSplinePoints();
	            splines.Add(p.Value.LevelPack, spline);
	        }
            // Every pack whose enum value is at least SHEEP also gets a path to the survival
            // button. Its control points are random: point 1 lies 28–32% along and point 2 lies
            // 60–70% along, and each is moved by up to 0.4 left and down. The shape therefore
            // changes on every call.
            if ( p.Value.LevelPack >= Constants.LevelPack.SHEEP  )
	        {
                GameObject o = ((GameObject)Instantiate(splinePrefab, new Vector3(0f, 0f, 4.0f), Quaternion.identity));
				var spline = o.GetComponent<MapSpline>();
	            spline.transform.localScale = new Vector3(p.Value.Scale * 0.5f, p.Value.Scale * 0.5f, p.Value.Scale * 0.5f);
	            float width =  p.Value.Width;
	            float heigth = p.Value.Heigth;
	            float width2 = levelPackButtonList[Constants.LevelPack.SURVIVAL].Width;
	            float Heigth2 = levelPackButtonList[Constants.LevelPack.SURVIVAL].Heigth;
	            Vector2[] points = new Vector2[4];
	            points[3] = levelPackButtonList[Constants.LevelPack.SURVIVAL].transform.position;
	            points[0] = pos;

                switch (p.Value.LevelPack)
	            {
	                    
                    case Constants.LevelPack.SHEEP:
	                    points[3] += new Vector2(width2 * 0.15f, Heigth2 * 0.5f);
	                    points[0] += new Vector2(width * -0.3f, heigth * -0.5f);
	                    break;
                    case Constants.LevelPack.POWERLIFTER:
	                    points[3] += new Vector2(width2 * 0.5f, Heigth2 * 0.2f);
	                    points[0] += new Vector2(width * -0.5f, heigth * 0.05f);
	                    break;

                    case Constants.LevelPack.ROPERS:
	                    points[3] += new Vector2(width2 * 0.5f, Heigth2 * -0.25f);
	                    points[0] += new Vector2(width * -0.4f, heigth * 0.5f);
	                    break;
                    case Constants.LevelPack.BULLMAN:
	                    points[3] += new Vector2(width2 * 0.05f, Heigth2 * -0.5f);
	                    points[0] += new Vector2(width * 0.05f, heigth * 0.5f);
	                    break;
                    case Constants.LevelPack.HERMES:
	                    points[3] += new Vector2(width2 * -0.5f, Heigth2 * -0.25f);
	                    points[0] += new Vector2(width * 0.35f, heigth * 0.5f);
	                    break;
	            }
	            points[1] = MathUtil.Lerp(points[0], points[3], UnityEngine.Random.Range(0.28f, 0.32f));
	            points[1] += new Vector2(UnityEngine.Random.Range(-offset, 0f), UnityEngine.Random.Range(-offset, 0f));
	            points[2] = MathUtil.Lerp(points[0], points[3], UnityEngine.Random.Range(0.6f, 0.7f));
	            points[2] += new Vector2(UnityEngine.Random.Range(-offset, 0f), UnityEngine.Random.Range(-offset, 0f));
	            spline.Points = points;
	            spline.Distance = p.Value.Scale*15f;
				// This path's opened state follows the next pack in enum order. HERMES has no next
				// pack, so it uses its own state.
				if(p.Value.LevelPack != Constants.LevelPack.HERMES)
					spline.Opened = levelPackButtonList[(Constants.LevelPack)(p.Value.LevelPack+1)].Opened;
				else
					spline.Opened = p.Value.Opened;
	            spline.BuildSplinePoints();
	            survSplines.Add(p.Value.LevelPack,spline);
	        }
	    }
		
		// Paths are shown only after they are all built, and after the buttons have been placed.
		foreach(var spline in splines)
			spline.Value.Show();

		foreach(var spline in survSplines)
			spline.Value.Show();
		
		comicsButtonReplayManager.Show();
	}

	/// <summary>
	/// Rebuilds the map and clears NewLevelPack, then animates the unlocked pack and only the paths
	/// that lead to it. POWERLIFTER also animates the survival button. An id whose value is above 7
	/// shows the final comic instead and returns before anything is animated.
	/// </summary>
	public void AnimateOpened(Constants.LevelPack id)
	{
		ShowLevelPacks();
		MainMenuStats.NewLevelPack = -1;
		if (id == Constants.LevelPack.POWERLIFTER)
		{
			levelPackButtonList[Constants.LevelPack.SURVIVAL].AnimateOpened();
		}
		else if((int) id > 7)
		{
			Comics.Instance.ShowTexture(ComicsPicture.Final);
			return ;
		}
		levelPackButtonList[id].AnimateOpened();
		if (splines.ContainsKey(id))
		{
			splines[id].NeedAnimation = true;
		}
		foreach (var spline in splines)
		{
			if (spline.Key != id)
			{
				spline.Value.NeedAnimation = false;
			}
		}
		// Survival paths are keyed by their source pack. Opening pack n therefore animates the
		// survival path of pack n-1 and stops animation on all the others.
		if (survSplines.ContainsKey(id-1))
		{
			survSplines[id - 1].NeedAnimation = true;
		}
		foreach (var spline in survSplines)
		{
			if (spline.Key != id - 1)
			{
				spline.Value.NeedAnimation = false;
			}
		}
		// Unlocking BARRIER also shows the survival comic, after the animations above have been
		// started.
		if(id == Constants.LevelPack.BARRIER)
			Comics.Instance.ShowTexture(ComicsPicture.Survival);
	}

	private void HideLevelPacks()
	{
		// Null checks are needed because Awake calls this through OnHide before any spline
		// dictionary exists.
		if (levelPackButtonList != null)
		{
			foreach (var b in levelPackButtonList)
			{
				b.Value.Hide();
			}
		}
		if (splines != null)
		{
			foreach (var spline in splines)
			{
				spline.Value.Hide();
			}
		}
		if (survSplines != null)
		{
			foreach (var spline in survSplines)
			{
				spline.Value.Hide();
			}
		}
	}
	
	/// <summary>
	/// Returns a new unparented instance, and ShowLevels parents and positions it.
	/// </summary>
	private LevelButton CreateLevelButtons()
	{
		return ((GameObject)Instantiate(levelButton)).GetComponent<LevelButton>();
	}
}
