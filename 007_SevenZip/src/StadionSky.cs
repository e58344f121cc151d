/*
 * Scrolls parallax clouds and a single relict cloud for the IBackgroundLayer caller. Awake spreads
 * the tagged clouds out with random height, depth, size and speed, resolves the relict sprite
 * names and shuffles their order into ixQueue. UpdateLayer drifts every cloud by dx times that
 * cloud's own speed, then moves the clouds that went past px to the other end. The relict cloud
 * cycles through the queued sprites as it wraps.
 */
using System;
using UnityEngine;

public class StadionSky : MonoBehaviour, IBackgroundLayer
{
	[SerializeField] private Transform relictCloud;

	[SerializeField] private string[] txRelictCloud = new string[]{	"on_sheep_cloud"    ,
																	"persephone_and_hades",
																	"perseus_and_andromeda",
																	"prometheus_1"            ,
																	"prometheus_2"          ,
																	"sheep_cloud"           ,
																	"the_rape_of_europe"    ,
																	"theseus"               };
	
	private const float SPEED = 0.025f;
	private const float LENGTH = 20f;
	private const float HEIGHT = 2.3f;
	private const float SCALE = 0.02f;

	private exSprite relictCloudSprite;
	private int[] txIndexRelictCloud;
	
	private float[] speedCloud;
	
	private Transform[] cloud;

	private float defaultCloudY;
	private float defaultCloudZ;
	private Vector3 pos;

	private float w;

	private int[] ixQueue;
	private int ixQueueIx;

	private int n;

	private void Awake()
	{
		useGUILayout = false;

		// w is 1.8 times the camera's orthographic size; FindRight starts from it, so a recycled
		// cloud never lands left of w.
		w = 1.8f * Camera.mainCamera.orthographicSize;

		cloud = StadionBackground.GetChildrenWithTag(transform, "StadionCloud");

		speedCloud = new float[cloud.Length];
		defaultCloudY = cloud[0].position.y;
		defaultCloudZ = cloud[0].position.z;
		var len = 0f;
		for (var i = 0; i < cloud.Length; i++)
		{
			pos = cloud[i].position;
			
			// tempY ends up in [0.6, 1.2) because values under 0.6 are raised by 0.6. It lifts the
			// cloud by tempY*HEIGHT and widens the gap to the previous cloud by tempY*LENGTH, so
			// gaps run from 12 to 24.
			var tempY = UnityEngine.Random.value;
			if (tempY < 0.6f) tempY += 0.6f;
			
			// Deeper clouds (larger z) move slower and look smaller: tempZ 0.5 gives speed 0.25,
			// scale 0.02*0.45 = 0.009 and a drift factor of 0.00625. The negative x scale mirrors
			// the sprite.
			var tempZ = 0.75f * UnityEngine.Random.value;
			var speed = 1f - tempZ;
			speed *= speed;
			pos.z = defaultCloudZ + tempZ;

			pos.y += tempY * HEIGHT;
			len += tempY * LENGTH * 1f;
			pos.x += len;
			
			var sprite = cloud[i].GetComponent<exSprite>();
			var scale = SCALE * (speed + 0.2f);
			sprite.scale = new Vector2(-scale, scale);
			
			cloud[i].position = pos;

			speedCloud[i] = speed * SPEED;
		}
		
		relictCloudSprite = relictCloud.GetComponent<exSprite>();
		var atlas = cloud[0].GetComponent<exSprite>().atlas;
		n = txRelictCloud.Length;
		txIndexRelictCloud = new int[n];
		for (var i = 0; i < n; i++)
		{
			txIndexRelictCloud[i] = atlas.GetIndexByName(txRelictCloud[i]);
		}

		// ixQueue starts as 0..n-1 and is shuffled by n random pair swaps, which sets the order
		// the relict sprites appear in.
		ixQueue = new int[n];
		for (var i = 0; i < n; i++) ixQueue[i] = i;

		for (var i = 0; i < n; i++)
		{
			var a = UnityEngine.Random.Range(0, n-1);
			var b = UnityEngine.Random.Range(0, n-1);
			
			var tempA = ixQueue[a];
			var tempB = ixQueue[b];
			
			ixQueue[b] = tempA;
			ixQueue[a] = tempB;
		}
	}

	#region IBackgroundLayer implementation
	public void UpdateLayer(float dx, float px)
	{
		for (var i = 0; i < cloud.Length; i++)
		{
			pos = cloud[i].position;
			// Each cloud drifts against dx by its own factor, so nearer clouds slide faster.
			pos.x -= dx * speedCloud[i];
			cloud[i].position = pos;
		}
		
		if (dx > 0f)
		{
			MoveForward(cloud, px);
		}
		else if (dx < 0f)
		{
			MoveBack(cloud, px);
		}

		// The relict cloud is recycled only while moving forward. Once it passes px it takes the
		// next queued sprite and a scale of 0.9 to 1.1 times SCALE, jumps 40 units right and gets
		// a new height.
		pos = relictCloud.position;
		pos.x -= dx * SPEED;

		if (dx > 0f)
		{
			if (pos.x < px)
			{
				ixQueueIx++;
				if (ixQueueIx >= n) ixQueueIx = 0;
				relictCloudSprite.SetSprite(relictCloudSprite.atlas, txIndexRelictCloud[ixQueue[ixQueueIx++]]);
				
				var scale = SCALE * (0.9f + (0.2f * UnityEngine.Random.value));
				relictCloudSprite.scale = new Vector2(-scale, scale);
				
				pos.x += 40f;
				pos.y = defaultCloudY + (UnityEngine.Random.value * HEIGHT);
			}
		}

		relictCloud.position = pos;
	}
	#endregion
	
	/// <summary>
	/// A cloud whose x plus LENGTH is left of px gets a new depth, speed, size and height, and is
	/// placed at the rightmost bound.
	/// </summary>
	private void MoveForward(Transform[] obj, float px)
	{
		for (var i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if ((pos.x + LENGTH) < px)
			{
				var max = FindRight(obj, LENGTH);
				
				var sprite = obj[i].GetComponent<exSprite>();
				
				var tempZ = 0.75f * UnityEngine.Random.value;
				var speed = 1f - tempZ;
				speed *= speed;
				var scale = SCALE * (speed + 0.2f);
				sprite.scale = new Vector2(-scale, scale);
				
				pos.x = max;
				pos.y = defaultCloudY + (UnityEngine.Random.value * HEIGHT);
				pos.z = defaultCloudZ + tempZ;
				speedCloud[i] = speed * SPEED;
			}
			
			obj[i].position = pos;
		}
	}
	
	/// <summary>
	/// Backward recycling changes only the size and height; depth and speed stay as they were.
	/// </summary>
	private void MoveBack(Transform[] obj, float px)
	{
		for (var i = 0; i < obj.Length; i++)
		{
			pos = obj[i].position;
			if ((pos.x - LENGTH) > px)
			{
				var min = FindLeft(obj, LENGTH);
				
				var sprite = obj[i].GetComponent<exSprite>();
				
				var scale = SCALE * (0.9f + (0.2f * UnityEngine.Random.value));
				sprite.scale = new Vector2(-scale, scale);
				
				pos.x = min;
				pos.y = defaultCloudY + (UnityEngine.Random.value * HEIGHT);
			}
			
			obj[i].position = pos;
		}
	}
	
	private float FindRight(Transform[] obj, float length)
	{
		var max = w;
		for (var i = 1; i < obj.Length; i++)
		{
			var curr = obj[i].position.x + length;
			if (max < curr) max = curr;
		}
		return max;
	}
	
	private float FindLeft(Transform[] obj, float length)
	{
		var min = obj[0].position.x - length;
		for (var i = 1; i < obj.Length; i++)
		{
			var curr = obj[i].position.x - length;
			if (min > curr) min = curr;
		}
		return min;
	}
}
