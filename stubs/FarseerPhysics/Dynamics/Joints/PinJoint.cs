// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the joint keeping two anchors at a fixed distance.
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Dynamics.Joints {
	/// <summary>Keeps the anchors (in each body's local coordinates) at TargetDistance; JointError = distance - TargetDistance.</summary>
	public class PinJoint : Joint {
		private readonly Body _body1;
		private readonly Body _body2;
		private readonly AnchorConstraint _constraint;
		private Vector2 _anchor1;
		private Vector2 _anchor2;
		private float _targetDistance;
		private float _bias;

		public PinJoint(Body body1, Vector2 anchor1, Body body2, Vector2 anchor2) {
			_body1 = body1;
			_body2 = body2;
			_anchor1 = anchor1;
			_anchor2 = anchor2;
			_constraint = new AnchorConstraint(body1, body2);
			_targetDistance = Vector2.Distance(body1.GetWorldPosition(anchor1), body2.GetWorldPosition(anchor2));
		}

		public Body Body1 {
			get { return _body1; }
		}

		public Body Body2 {
			get { return _body2; }
		}

		public Vector2 Anchor1 {
			get { return _anchor1; }
			set { _anchor1 = value; }
		}

		public Vector2 Anchor2 {
			get { return _anchor2; }
			set { _anchor2 = value; }
		}

		public float TargetDistance {
			get { return _targetDistance; }
			set { _targetDistance = value; }
		}

		internal override void Validate() {
			if (_body1.IsDisposed || _body2.IsDisposed) {
				Dispose();
			}
		}

		internal override void PreStep(float dt) {
			JointError = _constraint.Prepare(_anchor1, _anchor2) - _targetDistance;
			_bias = BiasFactor * JointError / dt;
			_constraint.Apply(_constraint.AccumulatedImpulse);
		}

		internal override void Iterate() {
			float impulse = _constraint.ComputeImpulse(_bias, Softness);
			_constraint.AccumulatedImpulse += impulse;
			_constraint.Apply(impulse);
		}
	}
}
