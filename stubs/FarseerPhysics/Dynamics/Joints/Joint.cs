// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the joint base class.
using System;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Dynamics.Joints {
	/// <summary>
	/// Base of all joints: two bodies with an anchor each (in the body's local coordinates), solved by an
	/// AnchorConstraint. The simulator calls PreStep once per step, Iterate a few times, then CheckBreakpoint.
	/// </summary>
	public abstract class Joint {
		/// <summary>Fraction of the position error corrected per step through the velocity bias.</summary>
		internal const float BiasFactor = 0.2f;

		private readonly Body _body1;
		private readonly Body _body2;
		private readonly AnchorConstraint _constraint;
		private float _softness;
		private float _breakpoint = float.MaxValue;

		protected Joint(Body body1, Vector2 anchor1, Body body2, Vector2 anchor2) {
			_body1 = body1;
			_body2 = body2;
			_constraint = new AnchorConstraint(body1, anchor1, body2, anchor2);
		}

		public float Softness {
			get { return _softness; }
			set { _softness = value; }
		}

		public float Breakpoint {
			get { return _breakpoint; }
			set { _breakpoint = value; }
		}

		public bool IsBroken { get; private set; }

		internal float JointError { get; set; }

		internal bool IsDisposed { get; private set; }

		internal AnchorConstraint Constraint {
			get { return _constraint; }
		}

		/// <summary>Disposes the joint when one of its bodies has been disposed.</summary>
		internal void Validate() {
			if (_body1.IsDisposed || _body2.IsDisposed) {
				IsDisposed = true;
			}
		}

		/// <summary>Measures JointError, prepares the constraint and applies last step's impulse (warm start).</summary>
		internal abstract void PreStep(float dt);

		/// <summary>One sequential-impulse iteration.</summary>
		internal abstract void Iterate();

		/// <summary>Breaks the joint (once) when |JointError| exceeds Breakpoint.</summary>
		internal void CheckBreakpoint() {
			if (IsBroken || Math.Abs(JointError) <= _breakpoint) {
				return;
			}
			IsBroken = true;
		}
	}
}
