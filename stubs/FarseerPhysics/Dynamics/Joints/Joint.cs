// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the joint base class.
using System;

namespace FarseerGames.FarseerPhysics.Dynamics.Joints {
	/// <summary>
	/// Base of all joints. The simulator calls PreStep once per step, Iterate a few times, then CheckBreakpoint.
	/// </summary>
	public abstract class Joint {
		/// <summary>Fraction of the position error corrected per step through the velocity bias.</summary>
		internal const float BiasFactor = 0.2f;

		private float _softness;
		private float _breakpoint = float.MaxValue;
		private bool _enabled = true;

		public event EventHandler<EventArgs> Broke;

		public float Softness {
			get { return _softness; }
			set { _softness = value; }
		}

		public float Breakpoint {
			get { return _breakpoint; }
			set { _breakpoint = value; }
		}

		public float JointError { get; protected set; }

		public bool IsBroken { get; private set; }

		public bool Enabled {
			get { return _enabled; }
			set { _enabled = value; }
		}

		public bool IsDisposed { get; private set; }

		public void Dispose() {
			IsDisposed = true;
		}

		/// <summary>Disposes the joint when one of its bodies has been disposed.</summary>
		internal abstract void Validate();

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
			EventHandler<EventArgs> handler = Broke;
			if (handler != null) {
				handler(this, EventArgs.Empty);
			}
		}
	}
}
