/*
 * Builds and shows the reward popups for daily bonuses and weekly placement results, each showing
 * either a gold amount or a helmet. Each static Build* method gets a popup from PopupManager, sets
 * its type, place number, texts and an IPresent content object, then shows it. ShowContent later
 * lays out the top text, place or day number and bottom text, trims named template objects by
 * window type, and asks the IPresent to build its avatar and description under the animated
 * present. The static isPlaceRewardMedals flag is shared by all instances: BuildHelmet sets it,
 * Awake clears it, and BuildAdditionalButtons and ShowContent read it.
 */
using System;
using UnityEngine;

public class PopupPaperSoftPresentRich : PopupPaperSoftPresent
{
    /// <summary>
    /// Static, so it holds across popup instances. It is set only by BuildHelmet for a placement
    /// window with location &lt; 0, and read to add the extra button, shrink the top text and show
    /// a medal.
    /// </summary>
    static bool isPlaceRewardMedals = false;

    enum WindowType
    {
        Place,
        Daily
    }

    [Serializable]
    public class PresentGold : IPresent
    {
        [SerializeField]
        GameObject spriteCoin;

        [SerializeField]
        public GameObject spriteChalice;

        [SerializeField]
        exSpriteFont exFont;

        [SerializeField]
        Shader popupShader;
        Material exSpriteMaterial;

        public int gold;

        GameObject icon;
        string iconAnimName;

        Material iconMaterial;

        /// <summary>
        /// Clones the first child renderer's shared material, swaps its shader for popupShader and
        /// assigns that one copy to every renderer under the icon. The icon's existing shared
        /// material is left unchanged. Needs at least one Renderer under the icon. The icon stays
        /// hidden until Build runs.
        /// </summary>
        public void SetIcon(GameObject icon, string animationName)
        {
            this.icon = icon;
            var iconRenders = this.icon.GetComponentsInChildren<Renderer>(true);
            iconMaterial = (Material)Instantiate(iconRenders[0].sharedMaterial);
            iconMaterial.shader = popupShader;
            iconAnimName = animationName;
            for (int i = 0, count = iconRenders.Length; i < count; ++i)
            {
                iconRenders[i].sharedMaterial = iconMaterial;
            }
            this.icon.SetActiveRecursively(false);
        }

        /// <summary>
        /// Shows the icon as the avatar and builds a "pivot" transform holding the gold text with a
        /// coin to its right. If SetIcon got an animation name, every ModelSheme under the icon
        /// plays it.
        /// </summary>
        public void Build(out Transform avatar, out Transform desc)
        {
            icon.SetActiveRecursively(true);

            avatar = icon.transform;
            exFont.text = gold.ToString();
            var mesh = exFont.GetComponent<MeshFilter>().mesh;
            // Rebuilds the font mesh now so its bounds match the new text before they are used for
            // layout.
            exFont.UpdateMesh(mesh);

            // A new material with the popup shader takes over the font's texture. OnDestroy
            // destroys it.
            exSpriteMaterial = new Material(popupShader);
            exSpriteMaterial.mainTexture = exFont.GetComponent<Renderer>().material.mainTexture;
            exFont.GetComponent<Renderer>().material = exSpriteMaterial;

            desc = new GameObject("pivot").transform;
            exFont.transform.parent = desc;

            var coin = (GameObject)Instantiate(spriteCoin);
            coin.transform.parent = exFont.transform;
            var coinBounds = coin.GetComponent<MeshFilter>().sharedMesh.bounds;
            // Places the coin just right of the text: text half-width plus the coin's right edge.
            // With text extents.x 0.3 and coin max.x 0.1 the coin sits at x 0.4, and the text
            // shifts left by the coin's extents.x so the pair stays near the pivot.
            coin.transform.localPosition = new Vector3(mesh.bounds.extents.x + coinBounds.max.x, 0);
            exFont.transform.localPosition = new Vector3(-coinBounds.extents.x, 0);
            if (iconAnimName != null)
            {
                var modelShemes = icon.GetComponentsInChildren<ModelSheme>();
                for (int i = 0, count = modelShemes.Length; i < count; ++i)
                    modelShemes[i].Play(iconAnimName);
            }
        }

        public void OnDestroy()
        {
            Destroy(exSpriteMaterial);
            Destroy(iconMaterial);
        }
    }

    /// <summary>
    /// Helmet reward content: the helmet icon as avatar and a white text description. The icon's
    /// root must carry a Renderer, whose material is cloned with the given shader.
    /// </summary>
    public class PresentHelmet : IPresent
    {
        Material iconMaterial;
        string description;
        GameObject icon;

        public PresentHelmet(GameObject icon, Shader shader, string description)
        {
            icon.SetActiveRecursively(false);
            this.icon = icon;
            this.description = description;
            var iconRender = icon.GetComponent<Renderer>();
            iconMaterial = (Material)Instantiate(iconRender.sharedMaterial);
            iconMaterial.shader = shader;
            iconRender.sharedMaterial = iconMaterial;
        }

        public void Build(out Transform avatar, out Transform desc)
        {
            var descGO = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer(description,
                Color.white,
                new Vector2(0.012f, 0.012f),
                TextAnchor.MiddleCenter);
            desc = descGO.transform;

            icon.SetActiveRecursively(true);
            avatar = icon.transform;
        }

        /// <summary>
        /// Destroys only the cloned material, not the icon or the description objects.
        /// </summary>
        public void OnDestroy()
        {
            Destroy(iconMaterial);
        }
    }

    /// <summary>
    /// Content placed in the present animation. Build fills the avatar (slot 0) and description
    /// (slot 1), and OnDestroy frees what the content created.
    /// </summary>
    public interface IPresent
    {
        void Build(out Transform avatar, out Transform desc);
        void OnDestroy();
    }

    const string ANIM_SHOW_PRESENT = "showPresent";

    int place;
    string txtTop;
    string txtBottom;
    WindowType type;

    [SerializeField]
    GameObject[] spriteDayNum;

    [SerializeField]
    GameObject[] spritePlace123;

    [SerializeField]
    GameObject[] spritePlaceNums;

    [SerializeField]
    PresentGold contentGold;
    PresentGold contentHelmet;
    IPresent presentContent;

    [SerializeField]
    ModelSheme present;
    [SerializeField]
    ModelSheme presentRays;

    /// <summary>
    /// Same as the overload below with no icon animation.
    /// </summary>
    public static void BuildDailyGold(int day, int gold, GameObject iconInstance, Popup.OnClick callback)
    {
        BuildDailyGold(day, gold, iconInstance, null, callback);
    }

    /// <summary>
    /// Fills the serialized contentGold with the amount and icon, and uses day as the number shown.
    /// </summary>
    public static void BuildDailyGold(int day, int gold, GameObject iconInstance, string iconAnimName, Popup.OnClick callback)
    {
        var popUp = PopupManager.BuildPopupInstance<PopupPaperSoftPresentRich>();
        popUp.type = WindowType.Daily;
        var goldContent = popUp.contentGold;
        goldContent.gold = gold;
        goldContent.SetIcon(iconInstance, iconAnimName);
        popUp.presentContent = goldContent;
        popUp.place = day;
        popUp.txtTop = "You have received a daily reward";
        popUp.txtBottom = "Play tomorrow and get coins or even a helmet!";
        popUp.SetCallback(callback);
        PopupManager.ShowPopup(popUp);
    }

    public static void BuildDailyHelmet(int day, int location, GameObject iconInstance, string description, Popup.OnClick callback)
    {
        BuildHelmet(WindowType.Daily, day, location, iconInstance, description, callback);
    }

    /// <summary>
    /// Places a fresh copy of the chalice sprite as the icon, without animation. Top text names the
    /// location for values 1 to 3 only.
    /// </summary>
    public static void BuildPlaceGold(int place, int location, int gold, Popup.OnClick callback)
    {
        var popUp = PopupManager.BuildPopupInstance<PopupPaperSoftPresentRich>();
        popUp.type = WindowType.Place;
        var goldContent = popUp.contentGold;
        goldContent.gold = gold;
        goldContent.SetIcon(Instantiate(popUp.contentGold.spriteChalice) as GameObject, null);
        popUp.presentContent = goldContent;
        popUp.place = place;
        popUp.txtTop = GetPlaceTopText(location);
        popUp.txtBottom = GetPlaceBottomText();
        popUp.SetCallback(callback);
        PopupManager.ShowPopup(popUp);
    }

    public static void BuildPlaceHelmet(int place, int location, GameObject iconInstance, string description, Popup.OnClick callback)
    {
        BuildHelmet(WindowType.Place, place, location, iconInstance, description, callback);
    }

    /// <summary>
    /// Adds a single BuyIt button only when the medal reward flag is set and the promo sale state
    /// is not DISABLED. Otherwise it returns null.
    /// </summary>
    protected override PopupButtonContent.Config[] BuildAdditionalButtons()
    {
        if (!isPlaceRewardMedals)
        {
            return null;
        }
        if (RSManager.CurState == PromoSaleState.DISABLED)
        {
            return null;
        }
        PopupButtonContent.Config[] configPlaceReward = new PopupButtonContent.Config[] {
            PopupPaperSoftBase.BuildButton(PopupButtonTamplate.BuyIt)
        };
        return configPlaceReward;
    }

    /// <summary>
    /// Shared by the daily and placement helmet builders. A placement window with a negative
    /// location switches to the all-stars medal texts and sets the static medal flag. Any other
    /// location uses the weekly competition texts.
    /// </summary>
    static void BuildHelmet(WindowType windowType, int place, int location, GameObject iconInstance, string description, Popup.OnClick callback)
    {
        var popUp = PopupManager.BuildPopupInstance<PopupPaperSoftPresentRich>();
        popUp.type = windowType;
        popUp.presentContent = new PopupPaperSoftPresentRich.PresentHelmet(iconInstance, popUp.popUpShader, description);
        popUp.place = place;
        if (windowType == WindowType.Daily)
        {
            popUp.txtTop = "You have received a daily reward";
            popUp.txtBottom = "Play tomorrow and get coins or even a helmet!";
        }
        else
        {
            if (location < 0)
            {
                popUp.txtTop = "You've collected all stars in the current missions and received";
                popUp.txtBottom = "The new stylish helmet is available for you now!";
                isPlaceRewardMedals = true;
            }
            else
            {
                popUp.txtTop = GetPlaceTopText(location);
                popUp.txtBottom = GetPlaceBottomText();
            }
        }
        popUp.SetCallback(callback);
        PopupManager.ShowPopup(popUp);
    }

    /// <summary>
    /// Locations 1, 2 and 3 append a place name. Any other value leaves the sentence without one.
    /// </summary>
    static string GetPlaceTopText(int location)
    {
        string inLocation = string.Empty;
        switch (location)
        {
            case 1: inLocation = " in Athenes"; break;
            case 2: inLocation = " in Sochi"; break;
            case 3: inLocation = " in Hades"; break;
        }
        return "You have finished last week competition" + inLocation;
    }

    static string GetPlaceBottomText()
    {
        return "New week has started! Ratings were reset. Good luck!";
    }

    protected override void Awake()
    {
        // Clears the shared medal flag left by a previous popup.
        base.Awake();
        isPlaceRewardMedals = false;
    }

    protected override void Start()
    {
        base.Start();
        // Registers this popup for the cycle event of the present's show animation.
        present.AddCycleEvent(ANIM_SHOW_PRESENT, this);
    }

    /// <summary>
    /// Returns the transform shown between the two texts. For daily windows it holds one day
    /// sprite. For places 1 to 3 it is the matching special sprite. For other places it is a row of
    /// digit sprites centered on zero.
    /// </summary>
    Transform BuildPlaceNum(int place)
    {
        var transform = new GameObject("Place").transform;
        switch (type)
        {
            case WindowType.Daily: {
                Transform go;
                // Only days 1 to 5 have their own sprite. Any other day falls back to the first
                // one.
                if (place > 0 && place < 6)
                {
                    go = ((GameObject)Instantiate(spriteDayNum[place - 1])).transform;
                    go.parent = transform;
                }
                else
                {
                    go = ((GameObject)Instantiate(spriteDayNum[0])).transform;
                    go.parent = transform;
                }
                go.localPosition = Vector3.zero; break; }
            case WindowType.Place:
                switch (place)
                {
                    case 1:
                    case 2:
                    case 3:
                        return ((GameObject)Instantiate(spritePlace123[place - 1])).transform;
                    // Splits the place into four digits, so only the last four are shown. For
                    // example, 12345 is shown as 2345.
                    default:
                        var digits = new int[]{
                            (place % 10000) / 1000,
                            (place % 1000) / 100,
                            (place % 100) / 10,
                            (place % 10)
                        };
                        bool isZero = true;
                        int index = -1;
                        // All digits are assumed to share the width of digit 0's mesh.
                        float width = spritePlaceNums[0].GetComponent<MeshFilter>().sharedMesh.bounds.size.x;
                        float lastPos = -(width * 0.5f * (digits.Length - 1));
                        for (int i = 0, l = digits.Length; i < l; ++i)
                        {
                            var digit = digits[i];
                            // Leading zeros are skipped, and the start position is moved right by
                            // half a width each time so the remaining digits stay centered.
                            // Tracing 42 as [0,0,4,2]: lastPos goes -1.5w, -w, -0.5w, so 4 sits at
                            // -0.5w and 2 at 0.5w. For 7, the digit lands at 0. Place 0 produces
                            // no sprites.
                            if (digit == 0 && isZero)
                            {
                                isZero = true;
                                lastPos = -(width * 0.5f * (l - 2 - i));
                            }
                            else
                            {
                                index++;
                                var go = ((GameObject)Instantiate(spritePlaceNums[digit])).transform;
                                go.parent = transform;
                                go.localPosition = new Vector3(lastPos, 0);
                                isZero = false;
                                lastPos += width;
                            }
                        }
                        break;
                }
                break;
        }
        return transform;
    }

    protected override void ShowContent()
    {
        // The smaller scale is used for the longer medal sentence.
        float scaleTop = isPlaceRewardMedals ? 0.58f : 0.7f;
        var goTxtTop = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer(txtTop,
            PopupPaperSoftBase.defTextColor,
            PopupPaperSoftBase.defTextSizeV * scaleTop,
            TextAnchor.LowerCenter);
        var goTxtBottom = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer(txtBottom,
            PopupPaperSoftBase.defTextColor,
            PopupPaperSoftBase.defTextSizeV * 0.6f,
            TextAnchor.LowerCenter);
        // Slots 0, 1 and 2 stack the top text, number and bottom text in that order.
        text.AddObjectToParent(goTxtTop.transform, 0);
        text.AddObjectToParent(BuildPlaceNum(place), 1);
        text.AddObjectToParent(goTxtBottom.transform, 2);
        text.Play();
        // Daily windows remove named objects 3 and 5. Placement windows always remove 4, and then
        // either remove 5 and keep 3 with a medal, or remove 3.
        switch (type)
        {
            case WindowType.Daily:
                UnityEngine.Object.Destroy(text.GetNamedObjects()[3].gameObject);
                UnityEngine.Object.Destroy(text.GetNamedObjects()[5].gameObject);
                break;
            case WindowType.Place:
                UnityEngine.Object.Destroy(text.GetNamedObjects()[4].gameObject);
                if (isPlaceRewardMedals)
                {
                    UnityEngine.Object.Destroy(text.GetNamedObjects()[5].gameObject);
                    MeshRenderer[] medals = text.GetNamedObjects()[3].GetComponentsInChildren<MeshRenderer>(true);
                    // Keeps only the medal matching the place: Bronze for 3, Silver for 2, Gold
                    // for 1. For any other place all three are removed. Renderers whose names
                    // match none of the three are kept.
                    for (int i = 0; i < medals.Length; ++i)
                    {
                        if (medals[i].gameObject.name.Contains("Bronze"))
                        {
                            if (place != 3)
                            {
                                UnityEngine.Object.Destroy(medals[i].gameObject);
                            }
                        }
                        else if (medals[i].gameObject.name.Contains("Silver"))
                        {
                            if (place != 2)
                            {
                                UnityEngine.Object.Destroy(medals[i].gameObject);
                            }
                        }
                        else if (medals[i].gameObject.name.Contains("Gold"))
                        {
                            if (place != 1)
                            {
                                UnityEngine.Object.Destroy(medals[i].gameObject);
                            }
                        }
                    }
                }
                else
                {
                    UnityEngine.Object.Destroy(text.GetNamedObjects()[3].gameObject);
                }
                break;
        }

        // The local present holds the description transform and hides the ModelSheme field, which
        // is reached through this.present.
        Transform avatar = null, present = null;
        this.present.gameObject.SetActiveRecursively(true);
        presentRays.Play();
        this.present.Play();

        // presentContent must already have been set by a Build* method, or this throws.
        presentContent.Build(out avatar, out present);
		this.present.AddObjectToParent(avatar, 0);
		this.present.AddObjectToParent(present, 1);

		Transform rays = presentRays.transform;
        // Moves the rays under the present's first child and resets the local transform, so they
        // sit at that child's origin with its rotation and scale.
        rays.parent = this.present.transform.GetChild(0);
        rays.localPosition = Vector3.zero;
        rays.localRotation = Quaternion.identity;
        rays.localScale = Vector3.one;
    }

    /// <summary>
    /// Draws three test buttons, each a third of the given width, that open random popups and log
    /// the clicked info. Returns the middle third.
    /// </summary>
    public override Rect GUIDrawButton(Rect rect)
    {
        Rect btnPlaceGold = rect;
        btnPlaceGold.width /= 3;
        Rect btnDaily = rect;
        btnDaily.width /= 3;
        btnDaily.x += btnDaily.width;
        Rect btnPlaceHelmet = rect;
        btnPlaceHelmet.width /= 3;
        btnPlaceHelmet.x += btnPlaceHelmet.width * 2;
        if (GUI.Button(btnPlaceGold, "PopupRich"))
        {
            // Integer Random.Range excludes its maximum, so places are 1 to 998, locations 1 to 3
            // and gold 1 to 99998.
            BuildPlaceGold(UnityEngine.Random.Range(1, 999), UnityEngine.Random.Range(1, 4), UnityEngine.Random.Range(1, 99999), delegate (int popupID, Popup.ClickType clickType, string info)
            {
                Debug.Log(info);
            });
        }
        if (GUI.Button(btnDaily, "PopupDaily"))
        {
            var items = OutfitManager.GetAllItemsPrefab()[OutfitType.HELMET];
            var outfit = items[UnityEngine.Random.Range(0, items.Length)];
            if (UnityEngine.Random.value > 0.5f)
            {
                // Days 1 to 5 match the day sprites that have their own image.
                BuildDailyGold(UnityEngine.Random.Range(1, 6),
                    UnityEngine.Random.Range(1, 9999),
                    outfit.BuildUIIcon(), delegate (int popupID, Popup.ClickType clickType, string info)
                    {
                        Debug.Log(info);
                    });
            }
            else
            {
                BuildDailyHelmet(UnityEngine.Random.Range(1, 6),
                    UnityEngine.Random.Range(1, 9999),
                    outfit.BuildUIIcon(), outfit.outfitName, delegate (int popupID, Popup.ClickType clickType, string info)
                    {
                        Debug.Log(info);
                    });
            }
        }
        if (GUI.Button(btnPlaceHelmet, "PopupOpen"))
        {
            var items = OutfitManager.GetAllItemsPrefab()[OutfitType.HELMET];
            var outfit = items[UnityEngine.Random.Range(0, items.Length)];
            // Place 1 with location -1 takes the medal path in BuildHelmet.
            BuildPlaceHelmet(1, -1,
                outfit.BuildUIIcon(), outfit.outfitName, delegate (int popupID, Popup.ClickType clickType, string info)
                {
                    Debug.Log(info);
                });
        }
        return btnDaily;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Also frees the materials made by the present content. This requires presentContent to be
        // non-null.
        presentContent.OnDestroy();
    }
}
