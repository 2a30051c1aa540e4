// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the joint keeping two anchors at a fixed distance.
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Dynamics.Joints {
	/// <summary>Keeps the anchors (in each body's local coordinates) at TargetDistance; JointError = distance - TargetDistance.</summary>
	public class PinJoint : Joint {
		private float _targetDistance;
		private float _bias;

		public PinJoint(Body body1, Vector2 anchor1, Body body2, Vector2 anchor2) : base(body1, anchor1, body2, anchor2) {
			_targetDistance = Vector2.Distance(body1.GetWorldPosition(anchor1), body2.GetWorldPosition(anchor2));
		}

		public float TargetDistance {
			get { return _targetDistance; }
			set { _targetDistance = value; }
		}

		internal override void PreStep(float dt) {
			JointError = Constraint.Prepare() - _targetDistance;
			_bias = BiasFactor * JointError / dt;
			Constraint.Apply(Constraint.AccumulatedImpulse);
		}

		internal override void Iterate() {
			float impulse = Constraint.ComputeImpulse(_bias, Softness);
			Constraint.AccumulatedImpulse += impulse;
			Constraint.Apply(impulse);
		}
	}
}
