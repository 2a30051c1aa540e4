// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the joint keeping two anchors between a min and a max distance.
using System;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Dynamics.Joints {
	/// <summary>
	/// Acts only when the anchor distance leaves [Min, Max], pushing back toward the nearer bound and only in
	/// that direction. JointError = distance - Max above the range, distance - Min below it, 0 inside.
	/// </summary>
	public class SliderJoint : Joint {
		private readonly Body _body1;
		private readonly Body _body2;
		private readonly AnchorConstraint _constraint;
		private Vector2 _anchor1;
		private Vector2 _anchor2;
		private float _min;
		private float _max;
		private float _bias;
		/// <summary>-1 when too far apart (may only pull), +1 when too close (may only push), 0 inside the range.</summary>
		private int _side;

		public SliderJoint(Body body1, Vector2 anchor1, Body body2, Vector2 anchor2, float min, float max) {
			_body1 = body1;
			_body2 = body2;
			_anchor1 = anchor1;
			_anchor2 = anchor2;
			_min = min;
			_max = max;
			_constraint = new AnchorConstraint(body1, body2);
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

		public float Min {
			get { return _min; }
			set { _min = value; }
		}

		public float Max {
			get { return _max; }
			set { _max = value; }
		}

		internal override void Validate() {
			if (_body1.IsDisposed || _body2.IsDisposed) {
				Dispose();
			}
		}

		internal override void PreStep(float dt) {
			float distance = _constraint.Prepare(_anchor1, _anchor2);
			int side;
			if (distance > _max) {
				JointError = distance - _max;
				side = -1;
			} else if (distance < _min) {
				JointError = distance - _min;
				side = 1;
			} else {
				JointError = 0;
				side = 0;
			}
			if (side != _side) {
				_constraint.AccumulatedImpulse = 0;
			}
			_side = side;
			_bias = BiasFactor * JointError / dt;
			if (_side != 0) {
				_constraint.Apply(_constraint.AccumulatedImpulse);
			}
		}

		internal override void Iterate() {
			if (_side == 0) {
				return;
			}
			float old = _constraint.AccumulatedImpulse;
			float total = old + _constraint.ComputeImpulse(_bias, Softness);
			total = _side < 0 ? Math.Min(total, 0) : Math.Max(total, 0);
			_constraint.AccumulatedImpulse = total;
			_constraint.Apply(total - old);
		}
	}
}
