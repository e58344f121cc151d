/*
 * Holds one model prefab plus data every copy shares: frame manager data, a name-keyed material
 * table, UV-remapped meshes, key-frame arrays and a flattened event table. BuildInstance fills
 * these caches on first use, then clones the model. Each clone gets the stored materials, this
 * object's layer, the remapped meshes and initialized frame managers. Callers count copies with
 * IncrementInstanceCounter and InstanceDestroyed; below 1 the caches are dropped, duplicated
 * materials destroyed and the texture unloaded. StoreMaterialsFromModel and
 * InsertStoredMaterialToModel move materials onto a disabled renderer here and back.
 */
using UnityEngine;
using System.Collections.Generic;

public class MdAnimation : MonoBehaviour {
	
	#region Public Method(s)
	public GameObject BuildInstance(AnimationCullingType cullType) {
		// The caches are rebuilt whenever no copies are counted. This method does not increment
		// instCount itself, so callers that skip IncrementInstanceCounter rebuild them on every
		// call.
		if (instCount == 0 || frmDataList == null) {
			this.StoreFrameManagerData();
			this.StoreMaterial(duplicateMaterial);
			
			// resourceTexturePath
			if (this.resourceTexturePath != string.Empty) {
				var tex = ImageManager.Instance[this.resourceTexturePath];
				StoredMaterialSetTexture(tex);
			}
		}
		
		var gb = (GameObject)GameObject.Instantiate(this.model);
		
		// Outside play mode the clone is returned as is, with no material, layer, mesh or frame
		// setup.
		if (!Application.isPlaying) {
			return gb;
		}
		
		if (this.duplicateMaterial) {
			this.ApplyStoredMaterial(gb);
		}
		
		// Inactive children are included, so every descendant takes this object's layer.
		Transform[] childTransfArray = gb.GetComponentsInChildren<Transform>(true);
		LayerMask layerMask = this.gameObject.layer;
		for (int i = 0, imax = childTransfArray.Length; i < imax; ++i) {
			childTransfArray[i].gameObject.layer = layerMask;
		}
		
		if (this.useMeshUVOffset) {
			MeshFilter[] meshFilterArray = gb.GetComponentsInChildren<MeshFilter>(true);			

			// Remapped meshes are built once from the first clone's filters and reused by later
			// clones, which must have the same number of mesh filters in the same order.
			if (this.meshUVOffsetedArray == null || this.meshUVOffsetedArray.Length < 1) {
				this.meshUVOffsetedArray = new Mesh[meshFilterArray.Length];
				for (int i = 0, imax = this.meshUVOffsetedArray.Length; i < imax; ++i) {
					var srcMesh = meshFilterArray[i].sharedMesh;
					var destMesh = (Mesh)GameObject.Instantiate(srcMesh);
					var uvs = destMesh.uv;
					
					for (int j = 0, jmax = uvs.Length; j < jmax; ++j) {
						var st = uvs[j];
						// Each UV is divided by the tiling and then shifted: tiling (2,2) and
						// offset (0.5,0) turn (1,1) into (0.5,0.5) and then (1,0.5).
						st.x /= this.meshUVTiling.x;
						st.y /= this.meshUVTiling.y;
				
						st.x += this.meshUVOffset.x; 
						st.y += this.meshUVOffset.y;
				
						uvs[j] = st;
					}
					
					destMesh.uv = uvs;
					this.meshUVOffsetedArray[i] = destMesh;
				}
			}
			
			for (int i = 0, imax = meshFilterArray.Length; i < imax; ++i) {
				meshFilterArray[i].sharedMesh = this.meshUVOffsetedArray[i]; 
			}
		}

		FrameManager[] frmArray = gb.GetComponentsInChildren<FrameManager>(true);

		// Frame managers are paired with cached data by position, and only when the counts match;
		// otherwise they are left uninitialized.
		if (this.frmDataList != null && this.frmDataList.Count == frmArray.Length) {
			for(int i = 0, imax = frmArray.Length; i < imax ; ++i) {
				frmArray[i].Init(this.frmDataList[i]);
			}
		}
		
		return gb;
	}

	public int GetAnimClipIndex(string clipName) {
		// Indices follow the enumeration order of the model's Animation states; an unknown name
		// gives -1.
		if (this.animNameDic == null) {
			this.BuildAnimationNameIndexDic();	
		}
		
		if (this.animNameDic.ContainsKey (clipName)) {
			return this.animNameDic[clipName];
		} else {
			return -1;
		}
	}

	public void SetKeyFrameAnimation(MdAnimData plData) {
		this.pos = plData.pos;
		this.quat = plData.quat;
		this.scale = plData.scale;
		this.scaleMap = plData.scaleMap; 
		this.frmManager = plData.frmAnimation;
		this.frmScaler = plData.frmScaler;
		this.clipStartTime = plData.startTime;
		this.clipLenght = plData.lenght;
		
        // Key-frame use is decided by pos alone; the other arrays may still be null.
        if (this.pos != null) {
            this.useKeyFrameAnimation = true;	
        } else {
            this.useKeyFrameAnimation = false;	
        }
	}
	
	public MdAnimData GetAnimData() {
		var animData = new MdAnimData(this.pos, this.quat, this.scale, this.scaleMap, this.clipStartTime, this.clipLenght, this.frmManager, this.frmScaler);
		
		return animData;
	}
	
	public int GetEventId(string evName, string clipName) {
		// Event arrays are flat: eventClipCount[i] says how many entries belong to
		// eventClipName[i], in order. With clips [A,B] and counts [2,3], B's events are indices 2
		// to 4. The returned index goes straight into GetEventName or GetEventTime.
		var offset = 0; 
		
		for(int i = 0, imax = eventClipName.Length; i < imax; ++i) {
			var cName = this.eventClipName[i];
			var cEvCount = this.eventClipCount[i];

			if(clipName == cName) {
				for(int j = offset, jmax = offset + cEvCount; j < jmax; ++j) {
					if(evName == this.eventName[j]) {
						return j;
					}
				}
			}
			offset += cEvCount;
		}
		
		return -1;
	}
	
	public string GetEventName(int id) {
		return this.eventName[id];
	}
	
	public float GetEventTime(int evIdx) {
		return this.eventTime[evIdx];
	}
	
	public GameObject GetModel() {
		return this.model;	
	}
	
	public bool IsUsingHierarchy() {
		return this.useHierarchy;	
	}
	
	public bool IsUsingKeyFrame() {
        return this.useKeyFrameAnimation;
	}
	
	public void SetUseHierarchy(bool val) {
		this.useHierarchy = val;	
	}
	
	public void SetFrameRate(float val) {
		this.overrideFrameRate = val;	
	}
	
	public float GetFrameRate() {
		return this.overrideFrameRate;	
	}
	
	public void SetEventArrays(string[] clipNames, int[] clipEventCount, string[] names, float[] times) {
		this.eventClipName = clipNames;
		this.eventClipCount = clipEventCount;
		this.eventName = names;
		this.eventTime = times;
	}

	public string[] GetEventClipName() {
		return this.eventClipName;	
	}
	
	public string[] GetEventName() {
		return this.eventName;	
	}
	
	public int[] GetEventClipCount() {
		return this.eventClipCount;	
	}
	
	public float[] GetEventTime() {
		return this.eventTime;	
	}
	
	public float[] GetClipLenght() {
		return this.clipLenght;	
	}
	
	public bool Verify(string[] objName, string[] animationName, out string msg) {
		// With no model the check fails with an empty message; otherwise the first missing node or
		// clip is reported.
		if (this.model == null) {
			msg = string.Empty;
			return false;
		}
		
		for (int i = 0, imax = objName.Length; i < imax; ++i) {
			var tr = ModelSheme.FindNode(objName[i], this.model.transform);
			if (tr == null) {
				msg = "Object " + objName[i] + " Not Found!!!";
				return false;
			}
		}
		
		for (int i = 0, imax = animationName.Length; i < imax; ++i) {
			var animClip = this.model.animation[animationName[i]];
			if (animClip == null) {
				msg = "Clip name " + animationName[i] + " not found!";
				return false;
			}
		}
		
		msg = string.Empty;
		return true;
	}
	
	public void DestroyOverrideMaterial() {
		this.maIndexArray = null;
		this.mdRndr = this.GetComponent<Renderer>();
		// Removes the Renderer on this object at once, with asset destruction allowed, discarding
		// the materials it held.
		GameObject.DestroyImmediate(mdRndr, true);
		this.mdRndr = null;
		this.localMaterial = null;
	}
	
	public void StoreMaterialsFromModel() {
		// Destroy Old Material
		this.DestroyOverrideMaterial();
		
		var rendererList = this.model.GetComponentsInChildren<Renderer>(true);
		var tmpMateralList = new List<Material>();
		var matListIndexList = new List<Vector4>();
		
		for (int i = 0, imax = rendererList.Length; i < imax; ++i) {
			var mats = rendererList[i].sharedMaterials;
			// Each renderer records up to four slots as indices into the deduplicated list, with
			// -1 for an empty slot; a fifth slot makes the Vector4 indexer throw. Example:
			// renderers using [M1,M2] and [M2] give the list [M1,M2] and indices (0,1,-1,-1) and
			// (1,-1,-1,-1).
			var matIndex = new Vector4(-1.0f, -1.0f, -1.0f, -1.0f);
			
			for (int j = 0, jmax = mats.Length; j < jmax; ++j) {
				var mat = mats[j];
				if (mat != null) {
					if (!tmpMateralList.Contains(mat)) {
						matIndex[j] = tmpMateralList.Count;
						tmpMateralList.Add(mat);
					} else {
						matIndex[j] = tmpMateralList.IndexOf(mat);
					}
				}
				
				matListIndexList.Add(matIndex);
			}
			
			// The model's renderers are left with a single empty slot while the materials live on
			// this object.
			rendererList[i].sharedMaterials = new Material[1];
		}
		
		this.mdRndr = this.GetComponent<Renderer>();
		if (this.mdRndr == null) {
			this.mdRndr = gameObject.AddComponent<MeshRenderer>();	
		}
		
		// Setup Parameter
		this.mdRndr.castShadows = false;
		this.mdRndr.receiveShadows = false;
		
		// The holder renderer stays disabled; it only carries the materials.
		this.mdRndr.enabled = false;
		
		// Store material to Model
		var storedmatList = tmpMateralList.ToArray();
		this.mdRndr.sharedMaterials = storedmatList;
		
		// With a single distinct material no index map is kept, and every renderer later gets it
		// in slot 0.
		if (storedmatList.Length == 1) {
			this.maIndexArray = null;
		} else {
			this.maIndexArray = matListIndexList.ToArray();
		}
		
		this.localMaterial = null;
	}
	
	public void IncrementInstanceCounter() {
		++this.instCount;
	}
	
	public void InstanceDestroyed() {
		--this.instCount;

		// Below 1 the shared caches are released. Materials in localMaterial are destroyed only
		// when duplicateMaterial is set, since otherwise they are the model's own materials.
		if (this.instCount < 1) {
			this.frmDataList = null;
			this.animNameDic = null;
			this.meshUVOffsetedArray = null;
			
			if (this.localMaterial != null && this.duplicateMaterial) {
				for(int i = 0, imax = this.localMaterial.Length; i < imax; ++i) {
					GameObject.Destroy(this.localMaterial[i]);
				}
			}
			this.localMaterial = null;
			
			if (this.resourceTexturePath != string.Empty) {
				ImageManager.Instance.UnLoad(this.resourceTexturePath);
			}
		}
	}

	void MeshTriangleStripOff(Mesh mesh) {
		// Retrieve the parts from which the mesh is composed.
		var vertices = mesh.vertices;
		var newVertices = new Vector3[vertices.Length];
		
		for (int i = 0;i < vertices.Length;i++) {
			newVertices[i] = vertices[i];
		}
		
		var triangles = mesh.triangles;
		var newTriangles = new int[triangles.Length];
		
		for (int i = 0;i < triangles.Length;i++) {
			newTriangles[i] = triangles[i];
		}
		
		var uvs = mesh.uv;
		var newUVs = new Vector2[uvs.Length];
		
		for (int i = 0;i < uvs.Length;i++) {
			newUVs[i] = uvs[i];
		}
		
		// Rebuild the mesh.
		mesh.Clear();
		// Clear dropped all vertex data, so only positions, triangles and UVs are restored; other
		// data such as normals does not survive.
		mesh.vertices = newVertices;
		mesh.triangles = newTriangles;
		mesh.uv = newUVs;
		mesh.RecalculateBounds();
	}
	#endregion
	
	#region Private Method(s)
    private void BuildAnimationNameIndexDic() {
		if (this.animNameDic == null) {
			this.animNameDic = new Dictionary<string, int>();
			var anim = this.model.animation;
			var count = 0;
			foreach (AnimationState animState in anim) {
				// Add throws if two states share a name.
				this.animNameDic.Add(animState.name, count);
				++count;
			}
		}
	}
	
    private void ApplyStoredMaterial(GameObject instModel) {
		var rendererList = instModel.GetComponentsInChildren<Renderer>(true);
		for (int i = 0, imax = rendererList.Length; i < imax; ++i) {
			var ren = rendererList[i];
			var matArray = ren.sharedMaterials;
			
			for (int j = 0, jmax = matArray.Length; j < jmax; ++j) {
				var mat = matArray[j];
				if (mat == null) {
                    continue;
                }
				
				// Materials are matched by name, so a clone's material is replaced by the first
				// stored material of that name; names not stored are kept.
				if (this.storedMaterialDic.ContainsKey(mat.name)) {
					matArray[j] = this.storedMaterialDic[mat.name];
				}
			}
			
			ren.sharedMaterials = matArray;
		}
	}
	
	private void StoreFrameManagerData() {
		this.frmDataList = new List<FrameData>();
		var frmArray = this.model.GetComponentsInChildren<FrameManager>(true);
		
		for (int i = 0, imax = frmArray.Length; i < imax; ++i) {
			var frmData = frmArray[i].CalculateData(); 
			// Frame data receives the same tiling and offset as the mesh UVs.
			if (this.useMeshUVOffset) {
				frmData.OffsetUV(this.meshUVTiling, this.meshUVOffset);
			}
			this.frmDataList.Add(frmData);
		}
	}
	
	private void StoreMaterial(bool duplicate) {
		this.storedMaterialDic = new Dictionary<string, Material>();
		var rendererList = this.model.GetComponentsInChildren<Renderer>(true);
		
		for (int i = 0, imax = rendererList.Length; i < imax; ++i) {
			var ren = rendererList[i];
			var matArray = ren.sharedMaterials;
			for (int j = 0, jmax = matArray.Length; j < jmax; ++j) {
				var mat = matArray[j];
				if (mat == null) {
                    continue;
                }
                if (!storedMaterialDic.ContainsKey(mat.name)) {
					var destMat = mat;
					// Duplicates let StoredMaterialSetTexture change clones instead of the model's
					// own materials; the first material of each name wins.
					if (duplicate) {
						destMat = (Material)GameObject.Instantiate(destMat);
					}
					this.storedMaterialDic.Add(mat.name, destMat);
				}
			}
		}
	}
	
	private void StoredMaterialSetTexture(Texture texture) {
		foreach (var kvPair in this.storedMaterialDic) {
			kvPair.Value.mainTexture = texture;
		}
	}
	
	private void InsertStoredMaterialToModel() {
		if (this.mdRndr != null) {
			// Reverses StoreMaterialsFromModel: the holder renderer's materials, optionally cloned
			// and retextured, are written back into each model renderer's slots.
			this.localMaterial = this.mdRndr.sharedMaterials;
			
			if (this.duplicateMaterial) {
				this.localMaterial = DuplicateOverridedMaterial(this.localMaterial);
			}
			
			if (this.resourceTexturePath != string.Empty) {
				SetResourceTexture(this.localMaterial, this.resourceTexturePath);	
			}

			var matArray = this.localMaterial;
			var rendererList = this.model.GetComponentsInChildren<Renderer>(true);
			for (int i = 0, imax = rendererList.Length; i < imax; ++i) {
				var ren = rendererList[i];
				ren.castShadows = this.mdRndr.castShadows;
				ren.receiveShadows = this.mdRndr.receiveShadows;
				
				var destMatArray = ren.sharedMaterials;
				
				if (this.maIndexArray == null || this.maIndexArray.Length == 0) {
					destMatArray[0] = this.localMaterial[0];
				}
				else {
					var idxCount = 0;
					var destIndex = this.maIndexArray[i];
					
					// Non-negative components are counted and that many leading slots filled, so
					// -1 entries are expected only after the used ones; the float indices are cast
					// back to int.
					for (int j = 0; j < 4; ++j)	{
						if (destIndex[j] > -1) {
							++idxCount;
						}
					}
					
					for (int j = 0; j < idxCount; ++j) {
						var mx = matArray[(int)destIndex[j]];
						destMatArray[j] = mx;
					}
				}
				
				ren.sharedMaterials = destMatArray;
			}
		}
	}
	
	private static void SetResourceTexture(Material[] matArray, string recourcePath) {
		for (int i = 0, imax = matArray.Length; i < imax; ++i) {
			var mat = matArray[i];
			// Every material gets the same texture, looked up once per material.
			var texture = ImageManager.Instance[recourcePath];
			mat.mainTexture = texture;
		}
	}
	
    private static Material[] DuplicateOverridedMaterial(Material[] matArray) {
		var duplicateList = new Material[matArray.Length];

		for (int i = 0, imax = duplicateList.Length; i < imax; ++i) {
			var mat = (Material)GameObject.Instantiate(matArray[i]);
			duplicateList[i] = mat;
		}

		return duplicateList;
	}
	#endregion
	
	#region Inspector Variable
	// Base Animation
	[SerializeField]
	private GameObject model = null;
	[SerializeField]
	private string resourceTexturePath = string.Empty;
	
	[SerializeField]
	private bool useKeyFrameAnimation = false;
	[SerializeField]
	private float overrideFrameRate = 0.0f;
	[SerializeField]
	private bool useHierarchy = false;
	
	[SerializeField]
	private string[] eventClipName = null;
	[SerializeField]
	private int[] eventClipCount = null;
	[SerializeField]
	private string[] eventName = null;
	[SerializeField]
	private float[] eventTime = null;
	[SerializeField]
	private Vector3[] pos = null;
	[SerializeField]
	private Quaternion[] quat = null;
	[SerializeField]
	private Vector3[] scale = null;
	[SerializeField]
	private bool[] scaleMap = null;
	[SerializeField]
	private Vector3[] frmManager = null;
	
	private List<FrameData> frmDataList = null;
	[SerializeField]
	private Vector3[] frmScaler = null;
	
	[SerializeField]
	private float[] clipStartTime = null;
	[SerializeField]
	private float[] clipLenght = null;
	
	// Material
	[SerializeField]
	private bool duplicateMaterial = false;
	/// <summary>
	/// Keyed by material name; built by StoreMaterial and consulted by ApplyStoredMaterial.
	/// </summary>
	private Dictionary<string, Material> storedMaterialDic = null;
	/// <summary>
	/// Copies counted by IncrementInstanceCounter and InstanceDestroyed; zero makes BuildInstance
	/// rebuild the caches.
	/// </summary>
	private int instCount = 0;
	private Dictionary<string, int> animNameDic = null;
	[SerializeField]
	private string resourceTextureID = string.Empty;
	private Dictionary<string, Material> sharedMatNameToDuplicated;
	
	// UV Animation
	[SerializeField]
	private bool useMeshUVOffset = false;
	[SerializeField]
	private Vector2 meshUVTiling = Vector2.zero;
	[SerializeField]
	private Vector2 meshUVOffset = Vector2.zero;
	private Mesh[] meshUVOffsetedArray = null;

	// Renderer 
	[SerializeField]
	private Vector4[] maIndexArray = null;
	[SerializeField]
	private Renderer mdRndr = null;
	private Material[] localMaterial = null;
	#endregion
}
