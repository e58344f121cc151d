/*
 * Shows the popup for collecting all stars in the current missions: a medal picked by location and
 * medal type between two fixed texts, with the helmet icon below. BuildStars stores the hidden
 * helmet icon, medal type and location, then shows the popup. ShowContent later builds the layout,
 * trims the named template objects and shows the helmet with a cloned popup-shader material that
 * OnDestroy destroys.
 */
using System;
using UnityEngine;

public class PopupPaperSoftPresentStars : PopupPaperSoftPresent
{
    public enum MedalType
    {
        Bronze,
        Silver,
        Gold
    }

    [SerializeField]
    GameObject[] medalAthens;

    [SerializeField]
    GameObject[] medalSochi;

    [SerializeField]
    GameObject[] medalHades;

    Transform helemtIcon;
    Material helemtMaterial;

    MedalType medalType;

    LocationType location;

    /// <summary>
    /// Hides the icon until ShowContent reparents and shows it.
    /// </summary>
    public static void BuildStars(LocationType location, MedalType medalType, GameObject iconInstance, Popup.OnClick callback)
    {
        var popUp = PopupManager.BuildPopupInstance<PopupPaperSoftPresentStars>();
        iconInstance.SetActiveRecursively(false);
        popUp.helemtIcon = iconInstance.transform;
        popUp.medalType = medalType;
        popUp.location = location;
        popUp.SetCallback(callback);
        PopupManager.ShowPopup(popUp);
    }

    /// <summary>
    /// Always offers one TryOn button.
    /// </summary>
    protected override PopupButtonContent.Config[] BuildAdditionalButtons()
    {
        PopupButtonContent.Config[] configPlaceReward = new PopupButtonContent.Config[] {
            PopupPaperSoftBase.BuildButton(PopupButtonTamplate.TryOn)
        };
        return configPlaceReward;
    }

    protected override void ShowContent()
    {
        var goTxtTop = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer(
            "You have collected all stars in the current missions and received",
            PopupPaperSoftBase.defTextColor,
            PopupPaperSoftBase.defTextSizeV * 0.55f,
            TextAnchor.LowerCenter);
        var goTxtBottom = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer(
            "The new stylish helmet is available for you now!",
            PopupPaperSoftBase.defTextColor,
            PopupPaperSoftBase.defTextSizeV * 0.6f,
            TextAnchor.LowerCenter);
        // Athens medals are the fallback for any location other than Inferno and Sochi. Each medal
        // array must hold Bronze, Silver and Gold at indices 0, 1 and 2.
        var medalRoot = medalAthens;
        switch (location)
        {
            case LocationType.Inferno: medalRoot = medalHades; break;
            case LocationType.Sochi: medalRoot = medalSochi; break;
        }
        var medal = medalRoot[0];
        // Silver and Gold remove named objects 5 and 7, while Bronze removes 6 and 7. Objects 3
        // and 4 are removed for every type below.
        switch (medalType)
        {
            case MedalType.Silver:
                medal = medalRoot[1];
                DeleteNamedObject(5); DeleteNamedObject(7);
                break;
            case MedalType.Gold:
                medal = medalRoot[2];
                DeleteNamedObject(5); DeleteNamedObject(7);
                break;
            default:
                DeleteNamedObject(6); DeleteNamedObject(7);
                break;
        }
        medal = (GameObject)Instantiate(medal);
        text.AddObjectToParent(goTxtTop.transform, 0);
        text.AddObjectToParent(medal.transform, 1);
        text.AddObjectToParent(goTxtBottom.transform, 2);
        medal.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        DeleteNamedObject(3);
        DeleteNamedObject(4);
        text.Play();

        // The helmet goes under the text root, below its center, at 1.5 scale.
        helemtIcon.parent = text.transform;
        helemtIcon.localPosition = new Vector3(0f, -0.25f);
        helemtIcon.localScale = new Vector3(1.5f, 1.5f, 1f);
        var helemetRender = helemtIcon.GetComponent<Renderer>();
        // Only this popup's copy of the material gets the popup shader, and OnDestroy destroys
        // that copy.
        helemtMaterial = (Material)Instantiate(helemetRender.sharedMaterial);
        helemtMaterial.shader = popUpShader;
        helemetRender.sharedMaterial = helemtMaterial;
        helemtIcon.gameObject.SetActiveRecursively(true);
    }

    void DeleteNamedObject(int index)
    {
        UnityEngine.Object.Destroy(text.GetNamedObjects()[index].gameObject);
    }

    public override Rect GUIDrawButton(Rect rect)
    {
        if (GUI.Button(rect, "PopupPresentStars"))
        {
            var items = OutfitManager.GetAllItemsPrefab()[OutfitType.HELMET];
            // Picks random enum values 0 to 2 for the location and medal, since the integer
            // maximum is excluded.
            BuildStars((LocationType)UnityEngine.Random.Range(0, 3),
                        (MedalType)UnityEngine.Random.Range(0, 3),
                        items[UnityEngine.Random.Range(0, items.Length)].BuildUIIcon(),
                        delegate (int popupID, Popup.ClickType clickType, string info)
                        {
                            Debug.Log(info);
                        }
            );
        }
        return rect;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Destroy(helemtMaterial);
    }
}
