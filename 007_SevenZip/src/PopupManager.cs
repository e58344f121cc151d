/*
 * Keeps a static stack of open popups in which only the top one is visible, processed each frame
 * and closable with Escape. The Show helpers build an instance from the first prefab of the
 * requested type found under the resource folder, fill it in and pass it to ShowPopup, which
 * issues an id, hides the previous top and pushes the new entry. Hiding goes through HidePopup,
 * and PopupHided later drops the entry by id and shows the new top again if the top changed. The
 * stack, the id counter and the canAddPopups gate are static, so Awake must run before anything
 * can be built or shown, and OnDestroy shuts the gate again.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class PopupManager : MonoBehaviour
{				
	private const string RESOURCE_PATH 		= "_popup";
	/// <summary>
	/// Upper bound on stack depth; ShowPopup refuses a new popup once popups.Count reaches it.
	/// </summary>
	private const int POPUPS_MAX_COUNT 		= 100500;
	
    /// <summary>
    /// Pairs a shown popup with the id ShowPopup issued for it, so lookups by id or by instance can
    /// walk the stack.
    /// </summary>
    private class PopupInfo
    {
        public Popup popup;
        public int id;
		
		public PopupInfo(Popup _popup, int _id)
		{
			popup	= _popup;
			id		= _id;
		}
    }

    /// <summary>
    /// Open popups with the visible one on top; static, so every manager shares it, and Awake and
    /// OnDestroy replace it with an empty stack.
    /// </summary>
    private static Stack<PopupInfo> popups = new Stack<PopupInfo>();
    /// <summary>
    /// Last id issued; it is incremented before each Show attempt and never reset by Awake or
    /// OnDestroy, so ids keep growing across managers, and since the first id is 1 a real id never
    /// equals -1.
    /// </summary>
    private static int idGenerator = 0;
    private Popup[] prefabPopup;
	[SerializeField]
    private bool showTestButtons;
    /// <summary>
    /// False until Awake runs and false again after OnDestroy; while false, ShowPopup returns -1
    /// and BuildPopupInstance returns null.
    /// </summary>
    private static bool canAddPopups = false;

    /// <summary>
    /// Returns the new id, or -1 when adding is disabled, the stack is full, popup is null or
    /// popup.Show rejects it. The previous top is only hidden, not removed, so it can come back
    /// through PopupHided.
    /// </summary>
    public static int ShowPopup(Popup popup)
    {
        if (!canAddPopups)
        {
            return -1;
        }
		
        if (popups.Count < POPUPS_MAX_COUNT && popup != null)
        {
            // Each popup is moved 0.8 units along negative z before it is shown.
            popup.transform.position -= new Vector3(0, 0, 0.8f);
            // The counter advances even when Show returns false, so a rejected popup still uses up
            // an id: with ids 1 and 2 issued and a third Show failing, the next success gets 4.
            idGenerator++;
            if (popup.Show(idGenerator))
            {
                if (popups.Count > 0)
                {
                    Popup popupPrev = popups.Peek().popup;
                    popupPrev.SetVisibilty(false);
                }

                popups.Push(new PopupInfo(popup, idGenerator));
                return idGenerator;
            }
        }
        return -1;
    }

    /// <summary>
    /// Starts hiding the top popup only; Update calls it on Escape, and the entry stays on the
    /// stack until PopupHided removes it.
    /// </summary>
    private void HidePopup()
    {
        if (popups.Count > 0 && popups.Peek() != null && popups.Peek().popup != null)
        {
            popups.Peek().popup.Hide();
        }
    }

    /// <summary>
    /// Walks every entry from top to bottom, hidden ones included.
    /// </summary>
    public static void NeedIgnoreRestoredParamsFromAllPopups()
    {
        foreach (PopupInfo popupInfo in popups)
        {
            popupInfo.popup.NeedIgnoreRestoredParams();
        }
    }
		
    /// <summary>
    /// Instance wrapper over the static members, so code that takes an IPopupCollection can reach
    /// the manager.
    /// </summary>
    public struct Proxy : IPopupCollection
    {
        public T[] GetPopupPrefabArray<T>() where T : Popup
		{
			return PopupManager.GetPopupPrefabArray<T>();
		}
		
		public int ShowPopup(Popup popup)
		{
			PopupManager.ShowPopup(popup);
			return PopupManager.idGenerator;
		}
    }
	
    /// <summary>
    /// Opens the gate and starts with an empty stack, dropping any entries left by an earlier
    /// manager.
    /// </summary>
    private void Awake()
    {
        canAddPopups = true;
        popups = new Stack<PopupInfo>();
        LoadAllPopups();
    }
	
    /// <summary>
    /// Reloads every Popup asset under the resource folder into prefabPopup on each Awake.
    /// </summary>
    private void LoadAllPopups()
    {
		UnityEngine.Object[] objArray	= Resources.LoadAll(RESOURCE_PATH, typeof(Popup));
		prefabPopup						= new Popup[objArray.Length];
		for(int i = 0, cnt = prefabPopup.Length; i < cnt; ++i)
		{
			prefabPopup[i]				= objArray[i] as Popup;
		}
    }

    // Создает экземпляр попапа данного типа и возвращает ссылку на него.
    public static T BuildPopupInstance<T>() where T : Popup
    {
        // Returns null while the gate is closed or when no prefab of T exists; otherwise it
        // instantiates element 0 of the cached array, so with several prefabs of one type only
        // that one is used.
        if (!canAddPopups)
        {
            return null;
        }

        T[] arr = PopupManagerCollection<T>.GetPrefabArray();
        if (arr != null && arr.Length > 0)
        {
            Popup popup = (Popup)Instantiate(arr[0]);
            return (T)popup;
        }
        else
        {
            return null;
        }
    }

	/// <summary>
	/// Per-type prefab cache: the static constructor runs once for each T on first use and loads
	/// every asset of type T, so the array lasts for the rest of the run and Awake does not refresh
	/// it.
	/// </summary>
	private static class PopupManagerCollection<T> where T : Popup
	{
		private static T[] array;
		
	    static PopupManagerCollection()
	    {
			UnityEngine.Object[] objArray	= Resources.LoadAll(RESOURCE_PATH, typeof(T));
			PopupManagerCollection<T>.array	= new T[objArray.Length];
			for(int i = 0, cnt = objArray.Length; i < cnt; ++i)
			{
				PopupManagerCollection<T>.array[i]	= objArray[i] as T;
			}
	    }
		
		public static T[] GetPrefabArray()
	    {
			return PopupManagerCollection<T>.array;
	    }
	}
	
    public static T[] GetPopupPrefabArray<T>() where T : Popup
	{
		return PopupManagerCollection<T>.GetPrefabArray();
	}

    // Отменяет создание попапов в связи с выходом на уровень.
    protected virtual void OnDestroy()
    {
        // Drops all tracked popups and shuts the gate, so any Build or Show call after the manager
        // is destroyed gives null or -1.
        popups = new Stack<PopupInfo>();
        canAddPopups = false;
    }

    // Создает новый попап с указанным текстом и кнопками.
    public static int ShowPaper(string text, string[] buttons, Popup.OnClick onClick)
    {
        // Buttons, callback and text are set before ShowPopup, so they are in place when Show
        // runs.
        PopupPaper popup = BuildPopupInstance<PopupPaper>();
        if (popup)
        {
            popup.SetButtons(buttons);
            popup.SetCallback(onClick);
            popup.SetText(text);
            return ShowPopup(popup);
        }
        else
        {
            return -1;
        }
    }
    // Создает новый попап с указанным текстом и кнопками.
    public static int ShowPaperChangable(string text, string[] buttons, Popup.OnClick onClick, PopupPaperChangable.OnChangeDelegate onChange)
    {
        // Like ShowPaper, but the change delegate is also stored; the popup applies it to its text
        // every frame.
        PopupPaperChangable popup = BuildPopupInstance<PopupPaperChangable>();
        if (popup)
        {
            popup.SetButtons(buttons);
            popup.SetCallback(onClick);
            popup.SetText(text);
            popup.SetChangeDelegate(onChange);
            ShowPopup(popup);
            return idGenerator;
        }
        else
        {
            return -1;
        }
    }
    // Создает новый попап с указанным текстом и кнопками.
    public static int ShowEventCristmas(string text, string[] buttons, Popup.OnClick onClick, PopupEvent.OnChangeDelegate onChange)
    {
		// The instance comes from PopupEvent's own factory instead of BuildPopupInstance;
		// ShowPopup still applies the gate before pushing it.
		PopupEvent popup = PopupEvent.BuildChristmas();
        if (popup)
        {
            popup.SetButtons(buttons);
            popup.SetCallback(onClick);
            popup.SetText(text);
            popup.SetChangeDelegate(onChange);
            ShowPopup(popup);
            return idGenerator;
        }
        else
        {
            return -1;
        }
    }
	
	public static int ShowEventBlackFriday(string text, string[] buttons, Popup.OnClick onClick, PopupEvent.OnChangeDelegate onChange)
    {
		PopupEvent popup = PopupEvent.BuilBlackFriday();
        if (popup)
        {
            popup.SetButtons(buttons);
            popup.SetCallback(onClick);
            popup.SetText(text);
            popup.SetChangeDelegate(onChange);
            ShowPopup(popup);
            return idGenerator;
        }
        else
        {
            return -1;
        }
    }

    // Создает новый попап с указанным текстом.
    public static int ShowDesk(string text, Popup.OnClick onClick)
    {
        PopupDesk popup = BuildPopupInstance<PopupDesk>();
        if (popup)
        {
            popup.SetCallback(onClick);
            popup.SetText(text);
            ShowPopup(popup);
            return idGenerator;
        }
        else
        {
            return -1;
        }
    }

    public static bool ShowGift(string text, string giftName, GameObject giftObj, Vector3 textOffset, Vector3 giftOffset, float textScale, TextAnchor textAnchor, Popup.OnClick onClick)
    {
        // The bool reports only whether an instance could be built.
        PopupGift popup = BuildPopupInstance<PopupGift>();
        if (popup)
        {
            popup.SetCallback(onClick);
            popup.SetText(text);
            popup.SetGift(giftName, giftObj, textOffset, giftOffset, textScale, textAnchor);
            ShowPopup(popup);
            return true;
        }
        return false;
    }

    // Создает статистику с указанным текстом.
    public static int ShowStat(string text, Popup.OnClick onClick)
    {
        PopupStat popup = BuildPopupInstance<PopupStat>();
        if (popup)
        {
            popup.SetCallback(onClick);
            popup.SetText(text);
            ShowPopup(popup);
            return idGenerator;
        }
        else
        {
            return -1;
        }
    }

    // Создает новый попап с указанным текстом и кнопками.
    public static int ShowProgressChoice(string title, string names, string text, string text2, string[] buttons, Popup.OnClick onClick)
    {
        PopupProgressChoice popup = BuildPopupInstance<PopupProgressChoice>();
        if (popup)
        {
            popup.SetButtons(buttons);
            popup.SetCallback(onClick);
            popup.SetTitle(title);
            popup.SetNames(names);
            popup.SetText(text);
            popup.SetText2(text2);
            ShowPopup(popup);
            return idGenerator;
        }
        else
        {
            return -1;
        }
    }

    // Создает новый попап-диалог с кнопками.
    public static int ShowDialogCollision(string title, PopupDialogCollision.PanelInfo leftInfo, PopupDialogCollision.PanelInfo rightInfo, string[] buttons, Popup.OnClick onClick)
    {
        PopupDialogCollision popup = BuildPopupInstance<PopupDialogCollision>();
        if (popup)
        {
            popup.SetButtons(buttons);
            popup.SetCallback(onClick);
            popup.SetTitle(title);
            popup.SetPanelInfo(true, leftInfo);
            popup.SetPanelInfo(false, rightInfo);
            ShowPopup(popup);
            return idGenerator;
        }
        else
        {
            return -1;
        }
    }

    // Создает экран ожидания с кнопкой.
    public static int ShowWaitScreen(string text, PopupWaitScreen.CanCloseNow closeEvent, Popup.OnClick onClick)
    {
        // A wait screen needs closeEvent; without one it logs a warning and returns -1 before any
        // instance is built.
        if (closeEvent == null)
        {
            UnityEngine.Debug.LogWarning("ShowWaitScreen: closeEvent cannot be NULL");
            return -1;
        }
		
        PopupWaitScreen popup = BuildPopupInstance<PopupWaitScreen>();
        if (popup)
        {
            // The close delegate is stored on the popup; it starts with empty text and one Cancel
            // button.
            popup.canCloseNow = closeEvent;
            popup.SetCallback(onClick);
            popup.SetText(string.Empty);
            popup.SetButtons(new string[] {"Cancel"});
            ShowPopup(popup);
            return idGenerator;
        }
        else
        {
            return -1;
        }
    }

	public static int ShowLoadingContent(Popup.OnClick onClick, PopupLoadingContent.OnUpdateContent onUpdateContent)
	{
		PopupLoadingContent popup = BuildPopupInstance<PopupLoadingContent>();
		if (popup)
		{
			popup.onUpdateContent = onUpdateContent;
			popup.SetCallback(onClick);
			popup.SetText(string.Empty);
			popup.SetButtons(new string[] {"Cancel"});
			ShowPopup(popup);
			return idGenerator;
		}
		else
		{
			return -1;
		}
	} 

    // Убирает попап с указанным ID.
    public static void HidePopup(int popupID)
    {
        // Same as the two-argument overload with immediately false.
        HidePopup(popupID, false);
    }
    public static void HidePopup(int popupID, bool immediately)
    {
        // Finds the entry with that id, calls Hide and, with immediately, also HideEnd; an unknown
        // id does nothing, and a found entry stays on the stack until PopupHided removes it.
        foreach (PopupInfo popupInfo in popups)
        {
            if (popupInfo.id == popupID)
            {
                popupInfo.popup.Hide();
                if (immediately)
                {
                    popupInfo.popup.HideEnd();
                }
                break;
            }
        }
    }
	
    /// <summary>
    /// Removes every entry with popupID and keeps the rest in order. Example: ids 1, 2, 3 from
    /// bottom to top; PopupHided(3) leaves 1, 2 and, since the top changed, makes 2 visible;
    /// PopupHided(2) leaves 1, 3 with 3 still on top, so visibility is unchanged.
    /// </summary>
    public static void PopupHided(int popupID)
	{
		PopupInfo popupInfo	= popups.Peek();
		
		// ToArray lists entries top first, so the loop runs backwards to push the bottom entry
		// first.
		PopupInfo[] popupInfoArray = popups.ToArray();
		popups.Clear();
		for (int i = popupInfoArray.Length - 1; i > -1; --i)
		{
			PopupInfo popupInfo_i	= popupInfoArray[i];
			if( popupInfo_i.id != popupID )
			{
				popups.Push(popupInfo_i);
			}
		}		
		
		// Reference comparison with the old top: only when the removed popup was on top is the one
		// now beneath shown again.
		if( popups.Count > 0 
		 && popupInfo != popups.Peek() )
		{
			PopupInfo popupPrev		= popups.Peek();
			popupPrev.popup.SetVisibilty(true);
		}
	}
	
    public static int GetPopupId(Popup popup)
	{
		// Linear search from the top; -1 when the instance is not on the stack.
		foreach (PopupInfo popupInfo in popups)
		{
			if( popupInfo.popup == popup )
				return popupInfo.id;
		}
		return -1;
	}

    // Вызывается каждый кадр для обработки.
    private void Update()
    {
        // Only the top popup runs Process each frame; the ones beneath stay idle until they are
        // back on top.
        if (popups != null && popups.Count > 0)
        {
            Popup popup = popups.Peek().popup;
            popup.Process();
            // Escape starts hiding the top popup unless its CanEscape returns false.
            if (Input.GetKeyDown(KeyCode.Escape) && popup.CanEscape())
            {
                HidePopup();
            }
        }
    }
}
