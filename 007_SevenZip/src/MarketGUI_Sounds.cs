/*
 * Plays market UI sounds by folder index. Awake resolves each folder path once through
 * SoundsManager and caches the index in a static field, where -2 marks an unresolved entry, so
 * later instances skip the lookup. Every sound goes through the click audio source with
 * QueueType.NotEnqueueForce.
 */
using UnityEngine;

public sealed class MarketGUI_Sounds : MonoBehaviour
{
    private const string OPEN = "Market/Open";
    private const string CLOSE = "Market/Close";
    private const string SWITCH = "Market/Switch";
    private const string CLICK = "Button";
    private const string BUYCLICK = "Market/Buy";
    private const string EQUIP = "Hero/BonusTake";

    public enum BuyButtonAction
    {
        Upgrade,
        Buy,
        Equip
    }

    private static MarketGUI_Sounds instance = null;
    private float musicVolume = 1f;

    private static int openIndex = -2;
    private static int closeIndex = -2;
    private static int switchIndex = -2;
    private static int buttonIndex = -2;
    private static int equipIndex = -2;
    private static int buyIndex = -2;

    public static MarketGUI_Sounds Instance
    {
        // Set only in Awake, so it is null before the component wakes and points at the most
        // recently awoken instance.
        get { return instance; }
    }

    public void PlaySound(int index)
    {
        SoundsPlayer.Instance.PlayFolder(UISourcesStorage.Instance.AudioSourceClick, index, QueueType.NotEnqueueForce);
    }

    public void Open()
    {
        PlaySound(openIndex);
    }

    public void Close()
    {
        PlaySound(closeIndex);
    }

    public void SelectItem()
    {
        PlaySound(buttonIndex);
    }

    public void SelectCategory()
    {
        PlaySound(switchIndex);
    }

    public void BuyButtonPressed(BuyButtonAction action)
    {
        switch(action)
        {
            // Upgrade and Buy share the buy sound; Equip uses the bonus-take folder.
            case BuyButtonAction.Upgrade:
                PlaySound(buyIndex);
                break;
            case BuyButtonAction.Buy:
                PlaySound(buyIndex);
                break;
            case BuyButtonAction.Equip:
                PlaySound(equipIndex);
                break;
        }
    }

    private void Awake()
    {
        // Instance is replaced on every Awake, while the static indices are resolved only by the
        // first.
        instance = this;
        if(openIndex == -2)
            openIndex = SoundsManager.Instance.GetFolderIndex(OPEN);
        if(closeIndex == -2)
            closeIndex = SoundsManager.Instance.GetFolderIndex(CLOSE);
        if(switchIndex == -2)
            switchIndex = SoundsManager.Instance.GetFolderIndex(SWITCH);
        if(equipIndex == -2)
            equipIndex = SoundsManager.Instance.GetFolderIndex(EQUIP);
        if(buttonIndex == -2)
            buttonIndex = SoundsManager.Instance.GetFolderIndex(CLICK);
        if(buyIndex == -2)
            buyIndex = SoundsManager.Instance.GetFolderIndex(BUYCLICK);
    }
}
