// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the joint keeping two anchors between a min and a max distance.
using System;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Dynamics.Joints {
	/// <summary>
	/// Acts only when the anchor distance leaves [Min, Max], pushing back toward the nearer bound and only in
	/// that direction. JointError = distance - Max above the range, distance - Min below it, 0 inside.
	/// </summary>
	public class SliderJoint : Joint {
		private float _min;
		private float _max;
		private float _bias;
		/// <summary>-1 when too far apart (may only pull), +1 when too close (may only push), 0 inside the range.</summary>
		private int _side;

		public SliderJoint(Body body1, Vector2 anchor1, Body body2, Vector2 anchor2, float min, float max) : base(body1, anchor1, body2, anchor2) {
			_min = min;
			_max = max;
		}

		public float Min {
			get { return _min; }
			set { _min = value; }
		}

		public float Max {
			get { return _max; }
			set { _max = value; }
		}

		internal override void PreStep(float dt) {
			float distance = Constraint.Prepare();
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
				Constraint.AccumulatedImpulse = 0;
			}
			_side = side;
			_bias = BiasFactor * JointError / dt;
			if (_side != 0) {
				Constraint.Apply(Constraint.AccumulatedImpulse);
			}
		}

		internal override void Iterate() {
			if (_side == 0) {
				return;
			}
			float old = Constraint.AccumulatedImpulse;
			float total = old + Constraint.ComputeImpulse(_bias, Softness);
			total = _side < 0 ? Math.Min(total, 0) : Math.Max(total, 0);
			Constraint.AccumulatedImpulse = total;
			Constraint.Apply(total - old);
		}
	}
}
