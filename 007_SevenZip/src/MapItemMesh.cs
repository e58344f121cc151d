/*
 * Map item whose Bounds are the x extent of its shared mesh, read once in Awake, and whose
 * BuildInstance returns a clone of this object.
 */
using UnityEngine;

public class MapItemMesh : MapItem
{
	private Vector2 bounds;
	
	protected override void Awake ()
	{
		base.Awake ();
		
		var mesh = gameObject.GetComponent<MeshFilter>().sharedMesh.bounds;
		bounds = new Vector2(mesh.min.x, mesh.max.x);
	}
	
	#region IMapItem
	
	public override Vector2 Bounds
	{
		get { return bounds; }
	}
	
	public override MapItem BuildInstance()
	{
		return (MapItem)Object.Instantiate(this);
	}
	
	#endregion
}
