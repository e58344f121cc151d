/*
 * Shows a popup that compares two player profiles side by side and offers up to three buttons.
 * Callers fill each side with SetPanelInfo, then call SetTitle and SetButtons. Process runs each
 * frame: it scrolls both panels together when dragged, and it handles pressing and releasing the
 * buttons. Awake must run before SetPanelInfo, because it creates the shared avatar materials and
 * meshes that SetPanelInfo assigns. Avatar materials, renderers and social ids are kept in static
 * fields, so UpdateAvatarExternal can later place a downloaded avatar texture on whichever panel
 * holds the matching id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EvreRio.Net.Protocol;

/// <summary>
/// A popup with a left and a right profile panel, a title and the OK, No and Cancel buttons, driven
/// by the per-frame Process call.
/// </summary>
public class PopupDialogCollision : PopupDeprecated
{
    private const string SOUND_CLICK = "Button";
	
    /// <summary>
    /// Plain data for one panel, passed to SetPanelInfo, which copies every field into that panel's
    /// text and icon widgets.
    /// </summary>
    public class PanelInfo
    {
        public string name;
        public int coins;
        public string activeHelmet;
        public string helmetPath;
        public int helmets;
        public int powerups;
        
        public bool location1Status;
        public bool location2Status;
        public bool location3Status;
        
        /// <summary>
        /// Times are in milliseconds and are formatted by MillisecondsTo_MM_ss. Zero or
        /// long.MaxValue is shown as "N/A".
        /// </summary>
        public long location1WeekTime;
        public long location1BestTime;
        public long location2WeekTime;
        public long location2BestTime;
        public long location3WeekTime;
        public long location3BestTime;
        public int missions;
        
        /// <summary>
        /// When avatar is null, the panel shows avatarEmptyMaterial until UpdateAvatarExternal
        /// supplies a texture.
        /// </summary>
        public Texture2D avatar;
        
        /// <summary>
        /// These ids are copied into the static left or right id fields. UpdateAvatarExternal
        /// compares them against the id of an arriving texture.
        /// </summary>
        public string fbIdForAvatar;
        public string gcIdForAvatar;
        public string gpIdForAvatar;
    }
    
    /// <summary>
    /// Only the uv and triangles of this mesh are used. They are copied onto the four-corner quad
    /// built in Awake for emptyAvatarMesh.
    /// </summary>
    [SerializeField] Mesh emptyAvatarMeshSource;
    [SerializeField] Texture2D emptyAvatarTexture;
    
    [SerializeField] TextRenderer title;
        
    [SerializeField] TextRenderer lname;
    [SerializeField] Transform lavatar;

    [SerializeField] TextRenderer lcoins;
    [SerializeField] TextRenderer lactiveHelmet;
    [SerializeField] Transform lactiveHelmetIcon;
    [SerializeField] TextRenderer lhelmets;
    [SerializeField] TextRenderer lpowerups;

    [SerializeField] TextRenderer llocationFirstStatus;
    [SerializeField] TextRenderer llocationSecondStatus;
    [SerializeField] TextRenderer llocationThirdStatus;

    [SerializeField] TextRenderer llocationFirstWeekTime;
    [SerializeField] TextRenderer llocationFirstBestTime;
    [SerializeField] TextRenderer llocationSecondWeekTime;
    [SerializeField] TextRenderer llocationSecondBestTime;
    [SerializeField] TextRenderer llocationThirdWeekTime;
    [SerializeField] TextRenderer llocationThirdBestTime;
    [SerializeField] TextRenderer lmissions;
        
    [SerializeField] TextRenderer rname;
    [SerializeField] Transform ravatar;

    [SerializeField] TextRenderer rcoins;
    [SerializeField] TextRenderer ractiveHelmet;
    [SerializeField] Transform ractiveHelmetIcon;
    [SerializeField] TextRenderer rhelmets;
    [SerializeField] TextRenderer rpowerups;

    [SerializeField] TextRenderer rlocationFirstStatus;
    [SerializeField] TextRenderer rlocationSecondStatus;
    [SerializeField] TextRenderer rlocationThirdStatus;

    [SerializeField] TextRenderer rlocationFirstWeekTime;
    [SerializeField] TextRenderer rlocationFirstBestTime;
    [SerializeField] TextRenderer rlocationSecondWeekTime;
    [SerializeField] TextRenderer rlocationSecondBestTime;
    [SerializeField] TextRenderer rlocationThirdWeekTime;
    [SerializeField] TextRenderer rlocationThirdBestTime;
    [SerializeField] TextRenderer rmissions;
    
    [SerializeField] Transform leftRoot;
    [SerializeField] Transform rightRoot;
    
    [SerializeField] PopupButtonText bOK;
    [SerializeField] PopupButtonText bNo;
    [SerializeField] PopupButtonText bCancel;

    /// <summary>
    /// World x of the OK button as placed in the scene, read in Awake. SetButtons restores it when
    /// more than one button is shown.
    /// </summary>
    private float buttonOkStartOffset;
    
    private int buttonsCount;
    /// <summary>
    /// Static, created from the first helmet icon's material with the PopupColored shader, then
    /// shared by every helmet icon renderer in every instance.
    /// </summary>
    private static Material helmetsIconsMaterial;
    /// <summary>
    /// These avatar materials and meshes are static. They are created once in Awake and kept across
    /// instances, because OnDestroy does not destroy them.
    /// </summary>
    private static Material leftAvatarMaterial;
    private static Material rightAvatarMaterial;
    private static Material avatarEmptyMaterial;
    private static Mesh avatarMesh;
    private static Mesh emptyAvatarMesh;
    
    /// <summary>
    /// Scroll state: the resting y of both panel roots, the current scroll displacement from it,
    /// and the raw drag velocity fed by mouse movement.
    /// </summary>
    private float startRootTransformOffset;
    private float scrollRootTransformOffset;
    private float scrollVelocity;
    
    /// <summary>
    /// Per-instance copies of the panel materials with the scroll shader, looked up by material
    /// name in SetPanelInfo and destroyed in OnDestroy.
    /// </summary>
    private List<Material> duplicateMaterialsCache = new List<Material>();

    /// <summary>
    /// Static, so that the static UpdateAvatarExternal can reach the avatar components last
    /// assigned by SetPanelInfo for each side.
    /// </summary>
    private static MeshRenderer leftMeshrenderer;
    private static MeshRenderer rightMeshrenderer;
    
    private static MeshFilter leftMeshfilter;
    private static MeshFilter rightMeshfilter;
    
    /// <summary>
    /// -2 marks that the click sound folder index has not been looked up yet. The first successful
    /// button click fills it from SoundsManager.
    /// </summary>
    private static int clickIndex = -2;
    /// <summary>
    /// Social ids of the avatars currently on each panel. They are set by SetPanelInfo and matched
    /// by UpdateAvatarExternal per social type.
    /// </summary>
    private static string leftFBId = string.Empty;
	private static string leftGCId = string.Empty;
    private static string leftGPId = string.Empty;
    private static string rightFBId = string.Empty;
	private static string rightGCId = string.Empty;
    private static string rightGPId = string.Empty;
    
    /// <summary>
    /// Does nothing and only logs unless both panels have been set up, since all static materials,
    /// filters and renderers must be non-null. The id is matched against the left panel before the
    /// right, so an id present on both sides updates only the left. A type or id that matches
    /// neither side logs and leaves the avatars unchanged.
    /// </summary>
    public static void UpdateAvatarExternal(Texture2D avatarTexture, string socialId, Socialization socialType)
    {
        if (avatarTexture == null || leftAvatarMaterial == null || rightAvatarMaterial == null || leftMeshfilter == null ||
           leftMeshrenderer == null || rightMeshfilter == null || rightMeshrenderer == null)
        {
            Debug.Log("UpdateAvatarExternal: null params not allowed. cancel");
            return;
        }

        Material materialForChange = null;
        MeshRenderer meshrendererForChange = null;
        MeshFilter meshfilterForChange = null;

        // Only the FB, GC and GP cases select a target. Any other socialType leaves the targets
        // null and ends in the log branch.
        switch (socialType)
        {
            case Socialization.FB:
                if (socialId == leftFBId)
                {
                    materialForChange = leftAvatarMaterial;
                    meshrendererForChange = leftMeshrenderer;
                    meshfilterForChange = leftMeshfilter;
                }
                else if (socialId == rightFBId)
                {
                    materialForChange = rightAvatarMaterial;
                    meshrendererForChange = rightMeshrenderer;
                    meshfilterForChange = rightMeshfilter;
                }
                break;
            case Socialization.GC:
                if (socialId == leftGCId)
                {
                    materialForChange = leftAvatarMaterial;
                    meshrendererForChange = leftMeshrenderer;
                    meshfilterForChange = leftMeshfilter;
                }
                else if (socialId == rightGCId)
                {
                    materialForChange = rightAvatarMaterial;
                    meshrendererForChange = rightMeshrenderer;
                    meshfilterForChange = rightMeshfilter;
                }
                break;
            case Socialization.GP:
                if (socialId == leftGPId)
                {
                    materialForChange = leftAvatarMaterial;
                    meshrendererForChange = leftMeshrenderer;
                    meshfilterForChange = leftMeshfilter;
                }
                else if (socialId == rightGPId)
                {
                    materialForChange = rightAvatarMaterial;
                    meshrendererForChange = rightMeshrenderer;
                    meshfilterForChange = rightMeshfilter;
                }
                break;
        }

        if (materialForChange != null && meshfilterForChange != null && meshrendererForChange != null)
        {
            // Puts the texture on the panel's shared avatar material. That renderer may still show
            // avatarEmptyMaterial, so it is switched to the panel material and the textured quad
            // mesh.
            materialForChange.mainTexture = avatarTexture;
            meshrendererForChange.sharedMaterial = materialForChange;
            meshfilterForChange.sharedMesh = avatarMesh;
        }
        else
        {
            Debug.Log("UpdateAvatarExternal: materialForChange is null");
        }
    }
    
    /// <summary>
    /// Registers this popup as the static instance and records the OK button's start x for later
    /// layout. It then sets all three button scales to 1.
    /// </summary>
    private void Awake()
    {
        instance = this;

	    buttonOkStartOffset = bOK.transform.position.x;
		bOK.DefaultScale = bNo.DefaultScale = bCancel.DefaultScale = 1.0f;

		// Half extents of the avatar quad: corners at plus or minus 0.5 make a unit square centred
		// on the origin.
		const float m_width = 0.5f;
		const float m_height = 0.5f;
        
        if (leftAvatarMaterial == null)
        {
            leftAvatarMaterial = new Material(Shader.Find("Custom/PopupColoredScroll"));
            leftAvatarMaterial.name = "leftAvatarMaterial";
        }
        
        if (rightAvatarMaterial == null)
        {
            rightAvatarMaterial = new Material(Shader.Find("Custom/PopupColoredScroll"));
            rightAvatarMaterial.name = "rightAvatarMaterial";
        }

        if (avatarEmptyMaterial == null)
        {
            avatarEmptyMaterial = new Material(Shader.Find("Custom/PopupColoredScroll"));
            avatarEmptyMaterial.mainTexture = emptyAvatarTexture;
            avatarEmptyMaterial.name = "avatarEmptyMaterial";
        }
        
        if (avatarMesh == null)
        {
	        // Builds a unit quad with UVs from 0 to 1, drawn as two triangles (0,1,2) and (2,3,0)
	        // over the corners in counter-clockwise order.
	        avatarMesh = new Mesh();
	
	        Vector3[] vertices = new Vector3[4];
	        Vector2[] uv = new Vector2[4];
	        int[] triangles = new int[6];
	
	        vertices[0] = new Vector3(-1 * m_width, -1 * m_height, 0);
	        vertices[1] = new Vector3(1 * m_width, -1 * m_height, 0);
	        vertices[2] = new Vector3(1 * m_width, 1 * m_height, 0);
	        vertices[3] = new Vector3(-1 * m_width, 1 * m_height, 0);
	
	        uv[0] = new Vector2(0, 0);
	        uv[1] = new Vector2(1, 0);
	        uv[2] = new Vector2(1, 1);
	        uv[3] = new Vector2(0, 1);
	
	        triangles[0] = 0;
	        triangles[1] = 1;
	        triangles[2] = 2;
	        triangles[3] = 2;
	        triangles[4] = 3;
	        triangles[5] = 0;
	
	        avatarMesh.vertices = vertices;
	        avatarMesh.uv = uv;
	        avatarMesh.triangles = triangles;
	        avatarMesh.RecalculateBounds();
        }
        
        if (emptyAvatarMesh == null)
        {
	        // Uses the same four corners as avatarMesh, but takes uv and triangles from
	        // emptyAvatarMeshSource. That relies on the source mesh having a matching four-vertex
	        // layout.
	        emptyAvatarMesh = new Mesh();
	
	        Vector3[] vertices = new Vector3[4];
	
	        vertices[0] = new Vector3(-1 * m_width, -1 * m_height, 0);
	        vertices[1] = new Vector3(1 * m_width, -1 * m_height, 0);
	        vertices[2] = new Vector3(1 * m_width, 1 * m_height, 0);
	        vertices[3] = new Vector3(-1 * m_width, 1 * m_height, 0);
	
	        emptyAvatarMesh.vertices = vertices;
	        emptyAvatarMesh.uv = emptyAvatarMeshSource.uv;
	        emptyAvatarMesh.triangles = emptyAvatarMeshSource.triangles;
	        emptyAvatarMesh.RecalculateBounds();
        }

        // Both panel roots start at the left root's y, so the same scroll offset added in Process
        // keeps them level.
        startRootTransformOffset = leftRoot.localPosition.y;
        rightRoot.localPosition = new Vector3(rightRoot.localPosition.x, startRootTransformOffset, rightRoot.localPosition.z);
    }
	
    /// <summary>
    /// Fills one side of the popup from info. The left or right widgets are first chosen into local
    /// variables, so the filling code below is written once for both sides.
    /// </summary>
    public void SetPanelInfo(bool leftPanel, PanelInfo info)
    {
        leftAvatarMaterial.mainTexture = null;
        rightAvatarMaterial.mainTexture = null;
        
        TextRenderer tname;
        Transform tavatar;

        TextRenderer tcoins;
        TextRenderer tactiveHelmet;
        Transform tactiveHelmetIcon;
        TextRenderer thelmets;
        TextRenderer tpowerups;

        TextRenderer tlocationFirstStatus;
        TextRenderer tlocationSecondStatus;
        TextRenderer tlocationThirdStatus;
        
        TextRenderer tlocationFirstWeekTime;
        TextRenderer tlocationFirstBestTime;
        TextRenderer tlocationSecondWeekTime;
        TextRenderer tlocationSecondBestTime;
        TextRenderer tlocationThirdWeekTime;
        TextRenderer tlocationThirdBestTime;
        TextRenderer tmissions;

        if (leftPanel)
        {
            tname = lname;
            tavatar = lavatar;
            tcoins = lcoins;
            tactiveHelmet = lactiveHelmet;
            tactiveHelmetIcon = lactiveHelmetIcon;
            thelmets = lhelmets;
            tpowerups = lpowerups;
            
            tlocationFirstStatus = llocationFirstStatus;
            tlocationSecondStatus = llocationSecondStatus;
            tlocationThirdStatus = llocationThirdStatus;
        
            tlocationFirstWeekTime = llocationFirstWeekTime;
            tlocationFirstBestTime = llocationFirstBestTime;
            tlocationSecondWeekTime = llocationSecondWeekTime;
            tlocationSecondBestTime = llocationSecondBestTime;
            tlocationThirdWeekTime = llocationThirdWeekTime;
            tlocationThirdBestTime = llocationThirdBestTime;
            tmissions = lmissions;
            
            // The panel's avatar material gets info.avatar now. The social ids let
            // UpdateAvatarExternal find this side if a texture arrives later.
            leftAvatarMaterial.mainTexture = info.avatar;
            leftFBId = info.fbIdForAvatar;
			leftGCId = info.gcIdForAvatar;
            leftGPId = info.gpIdForAvatar;
        }
        else
        {
            tname = rname;
            tavatar = ravatar;
            tcoins = rcoins;
            tactiveHelmet = ractiveHelmet;
            tactiveHelmetIcon = ractiveHelmetIcon;
            thelmets = rhelmets;
            tpowerups = rpowerups;
            
            tlocationFirstStatus = rlocationFirstStatus;
            tlocationSecondStatus = rlocationSecondStatus;
            tlocationThirdStatus = rlocationThirdStatus;
        
            tlocationFirstWeekTime = rlocationFirstWeekTime;
            tlocationFirstBestTime = rlocationFirstBestTime;
            tlocationSecondWeekTime = rlocationSecondWeekTime;
            tlocationSecondBestTime = rlocationSecondBestTime;
            tlocationThirdWeekTime = rlocationThirdWeekTime;
            tlocationThirdBestTime = rlocationThirdBestTime;
            tmissions = rmissions;
            
            rightAvatarMaterial.mainTexture = info.avatar;
            rightFBId = info.fbIdForAvatar;
			rightGCId = info.gcIdForAvatar;
            rightGPId = info.gpIdForAvatar;
        }

        // The avatar anchor gets a MeshFilter and MeshRenderer the first time, and reuses them on
        // later calls.
        MeshFilter avatarmeshfilter = tavatar.GetComponent<MeshFilter>();
        if (avatarmeshfilter == null)
        {
            avatarmeshfilter = tavatar.gameObject.AddComponent<MeshFilter>();
        }
        avatarmeshfilter.sharedMesh = avatarMesh;

        MeshRenderer avatarmeshrenderer = tavatar.GetComponent<MeshRenderer>();
        if (avatarmeshrenderer == null)
        {
            avatarmeshrenderer = tavatar.gameObject.AddComponent<MeshRenderer>();
        }
        // A null avatar shows the shared empty material. Otherwise the side's own avatar material,
        // which now holds info.avatar, is used.
        avatarmeshrenderer.sharedMaterial = info.avatar == null ? avatarEmptyMaterial : leftPanel ? leftAvatarMaterial : rightAvatarMaterial;

        // Stores the components for this side so UpdateAvatarExternal can change them after this
        // call returns.
        if (leftPanel)
        {
            leftMeshfilter = avatarmeshfilter;
            leftMeshrenderer = avatarmeshrenderer;
        }
        else
        {
            rightMeshfilter = avatarmeshfilter;
            rightMeshrenderer = avatarmeshrenderer;
        }
        
        // Finds the helmet whose outfitPath equals info.helmetPath and stops at the first match.
        // Its built icon has every renderer, inactive ones included, switched to the shared icon
        // material and the "UI_Components" layer.
        Dictionary<OutfitType, OutfitItem[]> allItems = OutfitManager.GetAllItemsPrefab();
        OutfitItem[] helms = allItems[OutfitType.HELMET];
        
        GameObject go = null;
        
        // A null or empty helmetPath skips the search, so no helmet icon is attached.
        if (!string.IsNullOrEmpty(info.helmetPath))
        {
            foreach (OutfitItem item in helms)
            {
                if (item.outfitPath == info.helmetPath)
                {
                    go = item.BuildUIIcon();
                    MeshRenderer[] mrs = go.GetComponentsInChildren<MeshRenderer>(true);
                    
                    foreach (MeshRenderer mr in mrs)
                    {
                        if (helmetsIconsMaterial == null)
                        {
                            Shader s = Shader.Find("Custom/PopupColored");
                            helmetsIconsMaterial = new Material(mr.sharedMaterial);
                            helmetsIconsMaterial.shader = s;
                        }
                        mr.sharedMaterial = helmetsIconsMaterial;
                        mr.gameObject.layer = LayerMask.NameToLayer("UI_Components");
                    }
                    break;
                }
            }
        }

        tname.Text = info.name;

        tcoins.Text = info.coins.ToString();
        tactiveHelmet.Text = info.activeHelmet;
    
        // Attaches the icon under the side's icon anchor, centred, at 0.45 scale.
        if (go != null)
        {
            go.transform.parent = tactiveHelmetIcon;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
        }

        thelmets.Text = info.helmets.ToString();
        tpowerups.Text = info.powerups.ToString();
        
        // Each location flag becomes the literal text "OPEN" or "CLOSED".
        tlocationFirstStatus.Text = info.location1Status ? "OPEN" : "CLOSED";
        tlocationSecondStatus.Text = info.location2Status ? "OPEN" : "CLOSED";
        tlocationThirdStatus.Text = info.location3Status ? "OPEN" : "CLOSED";

        tlocationFirstWeekTime.Text = MillisecondsTo_MM_ss(info.location1WeekTime);
        tlocationFirstBestTime.Text = MillisecondsTo_MM_ss(info.location1BestTime);
        tlocationSecondWeekTime.Text = MillisecondsTo_MM_ss(info.location2WeekTime);
        tlocationSecondBestTime.Text = MillisecondsTo_MM_ss(info.location2BestTime);
        tlocationThirdWeekTime.Text = MillisecondsTo_MM_ss(info.location3WeekTime);
        tlocationThirdBestTime.Text = MillisecondsTo_MM_ss(info.location3BestTime);
        tmissions.Text = info.missions.ToString();
        
        // Every active renderer under this side's root gets a copy of its material, switched to
        // the PopupColoredScroll shader with a fixed _Border vector. Copies are reused when a
        // cached material has the same name; the loop has no break, so the last match in the list
        // is used. New copies are added to the cache.
        MeshRenderer[] meshrenderers = (leftPanel ? leftRoot : rightRoot).gameObject.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer mr in meshrenderers)
        {
            Material result = null; 
            foreach (Material m in duplicateMaterialsCache)
            {
                if (mr.sharedMaterial.name == m.name)
                {
                    result = m;
                }
            }
        
            if (result == null)
            {
                result = new Material(mr.sharedMaterial);
                result.shader = Shader.Find("Custom/PopupColoredScroll");
                result.SetVector("_Border", new Vector4(-0.7f, 0.49f, 10f, 0.73f));
                duplicateMaterialsCache.Add(result);
            }
            
            mr.sharedMaterial = result;
        }
    }
    
    /// <summary>
    /// Clears the static instance and destroys only this instance's duplicated materials. The
    /// static avatar and helmet materials survive for later popups.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        instance = null;
        
        for (int i = 0; i < duplicateMaterialsCache.Count; i++) 
        {
            DestroyImmediate(duplicateMaterialsCache[i]);
        }
        
        duplicateMaterialsCache.Clear();
    }
	
	/// <summary>
	/// Formats a time as whole seconds and three-digit milliseconds. For example, 83456 ms gives
	/// TotalSeconds 83.456, so seconds is 83 and ms is 456, producing "83.456". A value of 5 gives
	/// "0.005". Both 0 and long.MaxValue give "N/A".
	/// </summary>
	private string MillisecondsTo_MM_ss(long millisecondsTotal)
    {
	    if (millisecondsTotal == long.MaxValue)
        {
	        millisecondsTotal = 0;
        }
        TimeSpan ts = TimeSpan.FromMilliseconds(millisecondsTotal);
        
        int seconds = (int)ts.TotalSeconds;
        int ms = ts.Milliseconds;
        
        if (seconds == 0 && ms == 0)
        {
            return"N/A";        
        }
        else
        {
            return string.Format("{0:D}.{1:D3}", seconds, ms);
        }
    }
    
	/// <summary>
	/// Sets the title text renderer's Text property directly.
	/// </summary>
	public void SetTitle(string title)
	{
        this.title.Text = title;
	}
	/// <summary>
	/// Shows the first one to three buttons in OK, No, Cancel order, labelled from the array; null
	/// entries become empty labels and entries past the third are ignored. A null or empty array
	/// hides all buttons and leaves buttonsCount at 0. With a count of 0, a click outside the popup
	/// hides it in Process. For example, {"Yes","No"} gives a count of 2 and shows OK and No.
	/// </summary>
	public void SetButtons(string[] buttons)
	{
        buttonsCount = 0;
        
        if (buttons == null || buttons.Length < 1)
        {
            bOK.gameObject.SetActiveRecursively(false);
            bNo.gameObject.SetActiveRecursively(false);
            bCancel.gameObject.SetActiveRecursively(false);
            return;
        }
        
        if (buttons.Length > 0)
        {
            bOK.Text = buttons[0] != null ? buttons[0] : string.Empty;
            buttonsCount++;
        }
        if (buttons.Length > 1)
        {
            bNo.Text = buttons[1] != null ? buttons[1] : string.Empty;
            buttonsCount++;
        }
        if (buttons.Length > 2)
        {
            bCancel.Text = buttons[2] != null ? buttons[2] : string.Empty;
            buttonsCount++;
        }
        
        // With one button, OK is centred at world x 0. With two or three, it returns to the x
        // recorded in Awake.
        bOK.transform.position = new Vector3(buttonsCount > 1 ? buttonOkStartOffset : 0, bOK.transform.position.y, bOK.transform.position.z);
        
        switch(buttonsCount)
        {
            case 1:
                bOK.gameObject.SetActiveRecursively(true);
                bNo.gameObject.SetActiveRecursively(false);
                bCancel.gameObject.SetActiveRecursively(false);
                break;
            
            case 2:
                bOK.gameObject.SetActiveRecursively(true);
                bNo.gameObject.SetActiveRecursively(true);
                bCancel.gameObject.SetActiveRecursively(false);
                break;
            
            case 3:
                bOK.gameObject.SetActiveRecursively(true);
                bNo.gameObject.SetActiveRecursively(true);
                bCancel.gameObject.SetActiveRecursively(true);
                break;
        }
    }
	
	/// <summary>
	/// Always false, so this popup cannot be closed with escape.
	/// </summary>
	public override bool CanEscape()
	{
		return false;
	}

    /// <summary>
    /// Runs once per frame. It updates the panel scroll first, then handles button presses and
    /// releases. Nothing happens until uiCamera is set.
    /// </summary>
    public override void Process()
    {
        base.Process();
        
        if (uiCamera == null)
        {
            return;
        }
        
        // Avatars

        if (scrollRootTransformOffset < 0)
        {
            // A negative offset halves each frame, easing back to the start position: -1, then
            // -0.5, then -0.25.
            scrollRootTransformOffset *= 0.5f;
        }
        
        // Upper scroll limit. Any excess above it halves each frame, so 3.25 becomes 2.75, then
        // 2.5, easing back to 2.25.
        float abs = 2.25f;
        
        if (scrollRootTransformOffset > abs)
        {
            scrollRootTransformOffset = abs + (scrollRootTransformOffset - abs) * 0.5f;
        }
        
        // Both roots move by the same offset, so the two panels scroll as one.
        leftRoot.localPosition = new Vector3(leftRoot.localPosition.x, startRootTransformOffset + scrollRootTransformOffset, leftRoot.localPosition.z);
        rightRoot.localPosition = new Vector3(rightRoot.localPosition.x, startRootTransformOffset + scrollRootTransformOffset, rightRoot.localPosition.z);
    
        // tempVelocity moves 10% of the way toward scrollVelocity each frame, and scrollVelocity
        // decays by 0.8 each frame, so a drag keeps moving briefly and then fades out.
        tempVelocity += (scrollVelocity - tempVelocity) * 0.1f;
        
        scrollRootTransformOffset += tempVelocity;
        scrollVelocity *= 0.8f;
        
        // Buttons
        
        oldMousePos = mousePos;
        // Converts the mouse to world space through uiCamera. oldMousePos holds the previous
        // frame's position for the drag delta.
        mousePos = uiCamera.ScreenToWorldPoint(Input.mousePosition);

        // On the first frame, or on a new press, the previous position is reset to the current
        // one, so the first delta is zero rather than a jump from a stale point.
        if (!mouseInited || Input.GetMouseButtonDown(0))
        {
            oldMousePos = mousePos;
            mouseInited = true;
        }

        // Dragging scrolls only when no button is held. The velocity is the world y moved since
        // the last frame.
        if (Input.GetMouseButton(0) && clickedButton == null)
        {
            scrollVelocity = mousePos.y - oldMousePos.y;
        }
        
        // A release counts only after a press has been seen since the popup appeared, because
        // clickAfterShow is set by the press branch below.
        if (clickAfterShow && Input.GetMouseButtonUp(0))
		{
		    if (clickedButton != null)
		    {
		        clickedButton.Up();
		        
                // Releasing away from the pressed button cancels it with no sound and no result.
                if (clickedButton.IsPointOnButton(mousePos))
                {
                    // The click sound's folder index is looked up once and then kept in the static
                    // clickIndex.
                    if (clickIndex == -2)
                    {
                        clickIndex = SoundsManager.Instance.GetFolderIndex(SOUND_CLICK);
                    }
                    SoundsPlayer.Instance.PlayFolder(UISourcesStorage.Instance.AudioSourceClick, clickIndex, QueueType.NotEnqueueForce);
                    UISourcesStorage.Instance.AudioSourceClick.volume = 1;
                    UISourcesStorage.Instance.AudioSourceClick.pitch = 1;
                    
                    clickedButton.Click();
                    // Records the button label as the result and hides the popup through
                    // PopupManager.
                    resultType = Popup.ClickType.ON_BUTTON;
                    resultInfo = clickedButton.Text;
                    PopupManager.HidePopup(Id);
                }
                clickedButton = null;
		    }
		    else
		    {
		        // The release followed no button press. Inside the popup, only the IN_POPUP
		        // callback fires. Outside, a popup with no buttons hides itself with OUT_POPUP;
		        // otherwise only the OUT_POPUP callback fires and the popup stays open.
		        if (PointInPopup(mousePos))
			    {
			        if (Callback != null)
					{
					    Callback(Id, Popup.ClickType.IN_POPUP, string.Empty);
				    }
			    }
			    else
			    {
                    if (buttonsCount < 1)
    			    {
    			        resultType = Popup.ClickType.OUT_POPUP;
    					resultInfo = string.Empty;
    					PopupManager.HidePopup(Id);
    			    }
    			    else if (Callback != null)
    				{
    					Callback(Id, Popup.ClickType.OUT_POPUP, string.Empty);
    				}
			    }
		    }
		}
        
        // On a press, the first active button under the pointer is taken, checked in the order OK,
        // No, Cancel, and shown as pressed until the release.
        if (clickedButton == null && Input.GetMouseButtonDown(0))
        {
            clickAfterShow = true;

            if (bOK.gameObject.active && bOK.IsPointOnButton(mousePos))
            {
                clickedButton = bOK;
            }
            else if (bNo.gameObject.active && bNo.IsPointOnButton(mousePos))
            {
                clickedButton = bNo;
            }
            else if (bCancel.gameObject.active && bCancel.IsPointOnButton(mousePos))
            {
                clickedButton = bCancel;
            }
            
            if (clickedButton != null)
            {
                clickedButton.Down();
            }
        }
    }
    
    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    private static PopupDialogCollision instance;
    /// <summary>
    /// The button pressed and not yet released. While it is set, dragging does not scroll and new
    /// presses are not hit-tested.
    /// </summary>
    private PopupButtonText clickedButton;
    private bool clickAfterShow;
    private bool mouseInited;
    private float tempVelocity;
    private Vector3 mousePos = Vector3.zero;
    private Vector3 oldMousePos = Vector3.zero;
}
