/*
 * Drives a runner's model: it picks run, jump and fall animations by the current background and
 * scales the run speed with the rigidbody's horizontal velocity. It also swaps the head and face
 * transforms for a crazy face, a dead face or a torn-off head. Initialize must run first, because
 * it caches the transforms and registers this object as the runner's listener and for the
 * landground event of the fall clip. The runner then calls Run, Jump, LandGround and Die, and the
 * landground event spawns dust once the runner is dead.
 */
using UnityEngine;

public class Cmp_RunnerVisual : Cmp_VisualBase, IAnimEventListener, IRunner
{
    private const string MAIN_TRANSFORM = "runner";
	private const string ACTION_JUMP = "jump";
	private const string ACTION_RUN1 = "run";
	private const string ACTION_RUN2 = "run2";
	private const string ACTION_RUN3 = "run3";
	private const string ACTION_DIE = "fall";

    private const string ACTION_JUMP_Z = "zombieJump";
    private const string ACTION_RUN1_Z = "zombieRun";
    private const string ACTION_RUN2_Z = "zombieRun2";
    private const string ACTION_RUN3_Z = "zombieRun3";
    private const string ACTION_DIE_Z = "zombieFall";

    private const string ACTION_RUN1_F = "frozenRun";

	private const string EVENT_LANDGROUND = "landground"; 
	
	private GameInfo gameInfo;
	private Runner runner;
	private ModelSheme runnerModel;
	private Transform head;
	private Transform face;
	private Transform face_ctrl;
	private Transform face_1;
	private Transform eye;
	private Rigidbody selfRigidBody;
	
	
	private Vector3 faceLocalPosition = new Vector3(0.1901348f,0.5450265f,-0.5139346f);
	private Quaternion faceLocalRotation = Quaternion2DHelper.RotationWithDegrees(357.7f);
	
	private const float ANIMATION_SPEED_ADDITIONAL = 0.35f;
	private const float DIV_5_6_MULT_HALF = 0.08928572f;
	
	private bool forceCrazyFace = false;
	private bool isJump = false;
	private bool headHidden = false;
	
	/// <summary>
	/// Holds the run clip chosen by SetRunAnimation on each Initialize and played by
	/// UpdateRunAnimation.
	/// </summary>
	private string ACTION_RUN = ACTION_RUN1;
	
	/// <summary>
	/// Splits Random.value into thirds. For example, r = 0.8 leaves 0.467 after subtracting
	/// 0.333333, which gives run3; r = 0.5 leaves 0.167, which gives run2. Inferno uses the zombie
	/// set, and Frozen always uses the single frozen run.
	/// </summary>
	private void SetRunAnimation()
	{
	    var r = Random.value;
	    if (BackgroundController.Instance.CurrentBG == BackgroundType.INFERNO)
	    {
	        if (r > 0.333333f)
	        {
	            if (r - 0.333333f > 0.3333333f)
	            {
	                ACTION_RUN = ACTION_RUN3_Z;
	            }
	            else
	            {
	                ACTION_RUN = ACTION_RUN2_Z;
	            }
	        }
	        else
	        {
	            ACTION_RUN = ACTION_RUN1_Z;
	        }
	    }
	     else if(BackgroundController.Instance.CurrentBG ==  BackgroundType.FROZEN)
	    {
	        ACTION_RUN =ACTION_RUN1_F;
	    }
        else if (r > 0.333333f)
		{
			if (r - 0.333333f > 0.3333333f)
			{
				ACTION_RUN = ACTION_RUN3;
			}
			else
			{
				ACTION_RUN = ACTION_RUN2;
			}
		}
		else
		{
			ACTION_RUN = ACTION_RUN1;
		}
	}
	
	private void SetFaceTranform()
	{
		face.localPosition = faceLocalPosition;
		face.localRotation = faceLocalRotation;
	}
	
	private void ResetFace()
	{
		head.localScale = Vector3.one;
		face.parent = head;
		SetFaceTranform();
	}
	
	/// <summary>
	/// Moves the face off the head onto the head's parent and hides it.
	/// </summary>
	private void SetDeadFace()
	{
		if (headHidden)
		{
			return;
		}
		
		face.parent = head.parent;
		face.localScale = Vector3.one;
		face.gameObject.active = false;
		
		head.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Mirrors the head on x and shows the face. The headHidden guard skips this once the head
	/// objects have been deactivated.
	/// </summary>
	private void ShowCrazyFace()
	{
		if (headHidden)
		{
			return;
		}
		
		head.localScale = new Vector3(-1, 1, 1);
		face.gameObject.active = true;
		SetFaceTranform();
		face.localScale = Vector3.one;
	}
	
	private void HideCrazyFace()
	{
		if (headHidden)
		{
			return;
		}
		
		head.localScale = Vector3.one;
		face.gameObject.active = false;
	}
	
	public void SetCrazyFace(bool crazyFace)
	{
		forceCrazyFace = crazyFace;
	}
	
	private void HideHead()
	{
		headHidden = true;
		
		face_ctrl.gameObject.SetActiveRecursively(false);
		face_1.gameObject.SetActiveRecursively(false);
		head.gameObject.SetActiveRecursively(false);
	    eye.gameObject.SetActiveRecursively(false);
	}
	
	public bool IsHeadHidden
	{
		get
		{
			return headHidden;
		}
	}
	
	/// <summary>
	/// Spawns a prefab whose name carries the runner's SkinID, at the head's pose, and returns it
	/// to the caller.
	/// </summary>
	public Transform TearTheHead()
	{
		HideHead();
		
		PlayObject teardedHead = PlayObjectStorage.GetInstance().CreatePlayObjectByName(
			"_minigame/TearedHead" + runner.SkinID,
			head.position,
			head.rotation);
		
		return teardedHead.transform;
	}
	
	/// <summary>
	/// Uses the generic prefab at z = 0 and copies the head's material and mesh onto it before
	/// throwing it.
	/// </summary>
	public void ThrowHead()
	{
		HideHead();
			
		Vector3 pos = head.position;
		pos.z = 0;
		PlayObject teardedHead = PlayObjectStorage.GetInstance().CreatePlayObjectByName("_minigame/TearedHead",
			pos,	
			head.rotation);
		
		teardedHead.renderer.sharedMaterial = head.renderer.sharedMaterial;
		teardedHead.GetComponent<MeshFilter>().sharedMesh = head.GetComponent<MeshFilter>().sharedMesh;
		
		(teardedHead as TearedHead).Throw();
	}
	
	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		if (firstInit)
		{
			selfTransform = transform;
			runner = playObject as Runner;
			selfRigidBody = runner.rigidbody;
			// The named objects are read by index: slot 0 is the head and slot 2 is the face.
			runnerModel = selfTransform.FindChild(MAIN_TRANSFORM).GetComponent<ModelSheme>();
			runnerModel.SetCurAnimSpeed(1.0f);
			runnerModel.AddEvent(EVENT_LANDGROUND, ACTION_DIE, this);

			Transform[] objs = runnerModel.GetNamedObjects();
			head = objs[0];
			face = objs[ 2];
            face_ctrl = face.parent.FindChild("face_ctrl");
            face_1 = face.parent.FindChild("face_1");
		    eye = head.FindChild("sprite");

			gameInfo = GameInfo.GetInstance();
		}
		
		// These steps run on every Initialize, so a reused runner starts with its face reset, its
		// listener registered again and a new run clip.
		forceCrazyFace = false;
		headHidden = false;
		
		ResetFace();
		runner.AddListener(this);
		SetRunAnimation();
	}
	
	private void AnimateCrazyFace()
	{
		PlayObject player = gameInfo.Player;
		// Shows the crazy face only when the player is a bull rider or the face is forced, and
		// only while the player's x is less than the runner's.
		if ((player is PlayerBullRider || forceCrazyFace)
		&& player.PlayTransform.position.x < selfTransform.position.x)
		{
			ShowCrazyFace();
		}
		else
		{
			HideCrazyFace();
		}
	}
	
	private void UpdateAnimationSpeed()
	{
		float current = runnerModel.GetCurAnimSpeed();
		// Eases toward the target speed, moving a quarter of the gap per second of deltaTime. For
		// example, velocity.x = 10 gives a target of 0.35 + 0.893 = 1.243.
		float final = ANIMATION_SPEED_ADDITIONAL + selfRigidBody.velocity.x * DIV_5_6_MULT_HALF;
		runnerModel.SetCurAnimSpeed(current + (final - current) * Time.deltaTime * 0.25f);
	}
	
	private void UpdateRunAnimation()
	{
		if (!runnerModel.IsPlaying(ACTION_RUN))
		{
			runnerModel.Play(ACTION_RUN);
		}
	}
	
	#region IRunner IMPLEMENTATION
	
	public void Run()
	{
		// While isJump is set, the run clip, its speed and the face are left alone until
		// LandGround clears the flag.
		if (!isJump)
		{
			UpdateRunAnimation();
			UpdateAnimationSpeed();
			AnimateCrazyFace();
		}
	}
	
	public void Jump()
	{
		// Reads the speed before Play and restores it afterwards, so the jump keeps the run's
		// pace.
		float speed = runnerModel.GetCurAnimSpeed();
	    runnerModel.Play(BackgroundController.Instance.CurrentBG == BackgroundType.INFERNO ? ACTION_JUMP_Z : ACTION_JUMP);
		runnerModel.SetCurAnimSpeed(speed);
		
		HideCrazyFace();

		isJump = true;
	}
	
	public void Die()
	{
		SetDeadFace();
		selfTransform.rotation =  Quaternion.identity;
		runnerModel.Play(BackgroundController.Instance.CurrentBG == BackgroundType.INFERNO ? ACTION_DIE_Z :ACTION_DIE);
		runnerModel.SetCurAnimSpeed(1.0f);
		
		SetDeadLayer();
	}
	
	public void LandGround()
	{
		// Sets the target speed directly instead of easing toward it.
		runnerModel.SetCurAnimSpeed(ANIMATION_SPEED_ADDITIONAL + selfRigidBody.velocity.x * DIV_5_6_MULT_HALF);
		isJump = false;
	}
	
	public void FallOnGround()
	{
	}
	
	#endregion
	
	// Hiệu ứng bụi bốc lên khi đụng ground
	public void ShowDust()
	{
		Vector3 p = selfTransform.position;
		p.x += 2;
		p.y = Ground.GetInstance().GetHeighGround() + 0.4f;
		
		EffectManager.Instance.SpawDustSplash(p, /*scale dust*/0.017f, null, true);
	}

    public void AnimEvent(string eventName, ModelSheme mdScheme)
    {
        // Landground của Zombie 
		// Đụng ground sẽ ra lớp bụi
        if (eventName == EVENT_LANDGROUND && runner.IsDead())
        {
            RaycastHit hit;
            bool target = selfRigidBody.SweepTest(new Vector3(0, 1), out hit, -100f);
            if (target)
            {
                ShowDust();
            }
        }
    }

    public void AnimCycleEvent(string animName, ModelSheme mdScheme)
    {
        
    }
}
