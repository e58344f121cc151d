/*
 * Drives the animated model of an OvertakeRunner. The run clip is one of three, with zombie
 * variants on the INFERNO background, and its speed is eased toward a target taken from horizontal
 * speed. Jump keeps the current speed so landing can restore it, and Die switches to the fall
 * clip. The head and face transforms are flipped or hidden for the crazy-face look while Hades is
 * behind the runner. Initialize caches the head and face bones once; the owning runner then calls
 * Run, Jump, Die and LandGround and writes isJump each frame.
 */
using System;
using UnityEngine;
public sealed class Cmp_OvertakeRunnerVisual : Cmp_VisualBase, IAnimEventListener
{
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
    private const string EVENT_LANDGROUND = "landground";
    private const float ANIMATION_SPEED_ADDITIONAL = 0.25f;
    private const float DIV_5_6_MULT_HALF = 0.08928572f;
    private string ACTION_RUN = "run";
    [SerializeField]
    private ModelSheme runnerModel;
    private Rigidbody selfRigidBody;
    private Transform self;
    private Vector3 faceLocalPosition = new Vector3(0.1901348f, 0.5450265f, -0.5139346f);
    private Quaternion faceLocalRotation = Quaternion2DHelper.RotationWithDegrees(357.7f);
    public bool isJump;
    private float animSpeedOnJump = 1f;
    private Transform head;
    private Transform face;
    private Transform face_ctrl;
    private Transform face_1;
    private Transform eye;
    private OvertakeRunner runner;
    private bool headHidden;
    private bool forceCrazyFace;
    private Vector3 oldPosition;

    public float CurAnimTime
    {
        get
        {
            return this.runnerModel.GetCurAnimTime();
        }
    }

    public float CurAnimLength
    {
        get
        {
            return this.runnerModel.GetCurAnimLenght();
        }
    }

    /// <summary>
    /// Random.value splits into thirds: up to 0.333 plays run, up to 0.667 plays run2, above that
    /// run3. For example 0.5 leaves 0.167 after subtracting the first third, so it picks run2,
    /// while 0.9 leaves 0.567 and picks run3.
    /// </summary>
    private void SetRunAnimation()
    {
        float num = UnityEngine.Random.value;
        if (BackgroundController.Instance.CurrentBG == BackgroundType.INFERNO)
        {
            if ((double) num > 0.333333015441895)
            {
                if ((double) num - 0.333333015441895 > 0.333333313465118)
                    this.ACTION_RUN = "zombieRun3";
                else
                    this.ACTION_RUN = "zombieRun2";
            }
            else
                this.ACTION_RUN = "zombieRun";
        }
        else if ((double) num > 0.333333015441895)
        {
            if ((double) num - 0.333333015441895 > 0.333333313465118)
                this.ACTION_RUN = "run3";
            else
                this.ACTION_RUN = "run2";
        }
        else
            this.ACTION_RUN = "run";
    }

    private void HideHead()
    {
        // Once set, the face methods below return early, so a torn-off head is never shown again
        // until Initialize clears it.
        this.headHidden = true;
        this.face_ctrl.gameObject.SetActiveRecursively(false);
        this.face_1.gameObject.SetActiveRecursively(false);
        this.head.gameObject.SetActiveRecursively(false);
        this.eye.gameObject.SetActiveRecursively(false);
    }

    public Transform TearTheHead()
    {
        this.HideHead();
        // The spawned head prefab is chosen by the runner's skin ID and placed at the current head
        // pose.
        PlayObject playObject = PlayObjectStorage.GetInstance().CreatePlayObjectByName("_minigame/TearedHead" + (object) this.runner.SkinID, this.head.position, this.head.rotation, (Transform) null, false);
        return playObject.transform;
    }

    private void SetFaceTranform()
    {
        this.face.localPosition = this.faceLocalPosition;
        this.face.localRotation = this.faceLocalRotation;
    }

    private void ResetFace()
    {
        this.head.localScale = Vector3.one;
        // Moves the face back under the head, undoing SetDeadFace's reparenting, before restoring
        // its fixed local pose.
        this.face.parent = this.head;
        this.SetFaceTranform();
    }

    private void SetDeadFace()
    {
        if (this.headHidden)
            return;
        this.face.parent = this.head.parent;
        this.face.localScale = Vector3.one;
        this.face.gameObject.active = false;
        this.head.localScale = Vector3.one;
    }

    private void ShowCrazyFace()
    {
        if (this.headHidden)
            return;
        // A negative x scale mirrors the head for the crazy face; HideCrazyFace sets it back to
        // one.
        this.head.localScale = new Vector3(-1f, 1f, 1f);
        this.face.gameObject.active = true;
        this.SetFaceTranform();
        this.face.localScale = Vector3.one;
    }

    private void HideCrazyFace()
    {
        if (this.headHidden)
            return;
        this.head.localScale = Vector3.one;
        this.face.gameObject.active = false;
    }

    public void SetCrazyFace(bool crazyFace)
    {
        this.forceCrazyFace = crazyFace;
    }

    public override void Initialize(bool firstInit)
    {
        base.Initialize(firstInit);
        if (firstInit)
        {
            this.runner = this.playObject as OvertakeRunner;
            this.self = this.runner.PlayTransform;
            this.selfRigidBody = this.runner.Body;
            this.runnerModel.SetCurAnimSpeed(1f);
            this.runnerModel.AddEvent("landground", "fall", (IAnimEventListener) this);
            Transform[] namedObjects = this.runnerModel.GetNamedObjects();
            // Relies on the model listing the head first and the face second among its named
            // objects.
            this.head = namedObjects[0];
            this.face = namedObjects[1];
            this.face_ctrl = this.face.parent.FindChild("face_ctrl");
            this.face_1 = this.face.parent.FindChild("face_1");
            this.eye = this.head.FindChild("sprite");
        }
        // Resets per-spawn state on every init so a reused runner starts with a normal face, a new
        // run clip and no jump.
        this.oldPosition = this.self.position;
        this.forceCrazyFace = false;
        this.headHidden = false;
        this.ResetFace();
        this.SetRunAnimation();
        this.isJump = false;
    }

    private void UpdateAnimationSpeed()
    {
        Vector3 position = this.self.position;
        // X distance since the last call divided by the fixed step gives a speed. The target is
        // (0.25 + speed * 0.0893) * 0.5, so a speed of 10 gives about 0.571. The current speed
        // moves toward it by a fraction of smoothDeltaTime * 0.25: from 1 with a step of 0.02 it
        // becomes about 0.998.
        float num1 = (position.x - this.oldPosition.x) / Time.fixedDeltaTime;
        float curAnimSpeed = this.runnerModel.GetCurAnimSpeed();
        float num2 = (0.25f + num1 * 0.08928572f) * 0.5f;
        this.runnerModel.SetCurAnimSpeed(curAnimSpeed + (float) (((double) num2 - (double) curAnimSpeed) * (double) Time.smoothDeltaTime * 0.25));
        this.oldPosition = position;
    }

    private void UpdateRunAnimation()
    {
        if (this.runnerModel.IsPlaying(this.ACTION_RUN))
            return;
        this.runnerModel.Play(this.ACTION_RUN);
    }

    public void Run()
    {
        if (!this.isJump)
        {
            this.UpdateRunAnimation();
            this.UpdateAnimationSpeed();
            // The crazy face shows only while Hades is on screen and left of the runner.
            if (Hades.Instance.IsShowed)
            {
                if ((double) Hades.Instance.PlayTransform.position.x < (double) this.self.position.x)
                    this.ShowCrazyFace();
                else
                    this.HideCrazyFace();
            }
        }
        else
        {
            // isJump is set from the ground counter, so a runner in the air that is still on its
            // run clip is switched to the jump clip here.
            if (!this.runnerModel.IsPlaying(this.ACTION_RUN))
                return;
            this.runnerModel.Play(BackgroundController.Instance.CurrentBG == BackgroundType.INFERNO ? "zombieJump" : "jump");
        }
    }

    public void Jump()
    {
        float curAnimSpeed = this.runnerModel.GetCurAnimSpeed();
        this.runnerModel.Play(BackgroundController.Instance.CurrentBG == BackgroundType.INFERNO ? "zombieJump" : "jump");
        // Keeps the run speed across the clip change and stores it so LandGround can restore it.
        this.runnerModel.SetCurAnimSpeed(curAnimSpeed);
        this.isJump = true;
        this.animSpeedOnJump = curAnimSpeed;
    }

    public void Die()
    {
        this.self.rotation = Quaternion.identity;
        this.runnerModel.Play(BackgroundController.Instance.CurrentBG == BackgroundType.INFERNO ? "zombieFall" : "fall");
        this.runnerModel.SetCurAnimSpeed(1f);
        this.SetDeadLayer();
    }

    public void LandGround()
    {
        this.runnerModel.SetCurAnimSpeed(this.animSpeedOnJump);
        this.isJump = false;
    }

    public void ShowDust()
    {
        Vector3 position = this.self.position;
        position.x += 2f;
        // Dust spawns two units ahead of the runner, just above the ground height.
        position.y = Ground.GetInstance().GetHeighGround() + 0.4f;
        EffectManager.Instance.SpawDustSplash(position, 0.017f, (Transform) null, true);
    }

    public void AnimEvent(string eventName, ModelSheme mdScheme)
    {
        // The landground event is registered on the fall clip, so dust appears only when that
        // event fires for a dead runner.
        if (!(eventName == "landground") || !this.runner.IsDead())
            return;
        this.ShowDust();
    }

    public void AnimCycleEvent(string animName, ModelSheme mdScheme)
    {
    }
}
