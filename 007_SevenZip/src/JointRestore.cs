/*
 * Records every FixedJoint and HingeJoint under this object in Awake, so that they can be
 * destroyed on Deactivate and recreated between the same bodies on each Initialize after the
 * first. Hinges also get back their axis, anchor and any spring and limits. Other joint types are
 * not recorded.
 */
using System.Collections.Generic;
using UnityEngine;

public class JointRestore : ComponentBase
{
    abstract class JointInfo
    {
        protected Joint joint;
        protected Rigidbody bodyParent;
        protected Rigidbody bodyChild;

        public JointInfo(Joint joint)
        {
            this.joint = joint;
            // The joint sits on bodyParent's object and links it to bodyChild; both are kept so a
            // new joint can join the same pair.
            bodyParent = joint.rigidbody;
            bodyChild = joint.connectedBody;
        }

        /// <summary>
        /// Deletes any current joint before subclasses add a new one, so each record owns at most
        /// one joint.
        /// </summary>
        public virtual void Rebuild()
        {
            Delete();
        }

        public void Delete()
        {
            if (joint != null) {
                Destroy(joint);
                joint = null;
            }
        }

        protected T CreateJoint<T>() where T : Joint
        {
            // The new joint becomes the recorded one, so a later Delete removes it.
            var result = bodyParent.gameObject.AddComponent<T>();
            result.connectedBody = bodyChild;
            joint = result;
            return result;
        }
    }

    sealed class FixedJointInfo : JointInfo
    {
        public FixedJointInfo(FixedJoint joint)
            : base(joint)
        {
        }

        public override void Rebuild()
        {
            base.Rebuild();
            CreateJoint<FixedJoint>();
        }
    }

    sealed class HingeJointInfo : JointInfo
    {
        Vector3 axis;
        Vector3 anchor;
        bool spring;
        bool limits;
        JointSpring jointSpring;
        JointLimits jointLimits;

        public HingeJointInfo(HingeJoint joint)
            : base(joint)
        {
            axis = joint.axis;
            anchor = joint.anchor;
            // The flag is assigned inside the condition; spring and limit settings are copied only
            // when they are in use.
            if (spring = joint.useSpring) {
                jointSpring = joint.spring;
            }
            if (limits = joint.useLimits) {
                jointLimits = joint.limits;
            }
        }

        public override void Rebuild()
        {
            base.Rebuild();
            var result = CreateJoint<HingeJoint>();
            result.axis = axis;
            result.anchor = anchor;
            if (spring) {
                result.spring = jointSpring;
                result.useSpring = true;
            }
            if (limits) {
                result.limits = jointLimits;
                result.useLimits = true;
            }
        }
    }

    List<JointInfo> infos = new List<JointInfo>();

    void Awake()
    {
        var joints = GetComponentsInChildren<Joint>();
        foreach (var joint in joints) {
            if (joint is FixedJoint) {
                infos.Add(new FixedJointInfo(joint as FixedJoint));
            } else if (joint is HingeJoint) {
                infos.Add(new HingeJointInfo(joint as HingeJoint));
            }
        }
    }

    public override void Initialize(bool firstInit)
    {
        // The first init leaves the joints found in Awake as they are; later inits recreate each
        // recorded joint.
        if (!firstInit) {
            foreach (var info in infos) {
                info.Rebuild();
            }
        }
    }

    public override void Deactivate()
    {
        base.Deactivate();
        foreach (var info in infos) {
            info.Delete();
        }
    }
}
