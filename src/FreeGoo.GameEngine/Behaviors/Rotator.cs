/*
 * Moves its renderable on a circle around Center once per physics step, keeping the offset from
 * Center it had at its first step, and turns it by the same angle plus RotationOffset.
 */
using System;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.GameEngine.Behaviors {

	/// <summary>
	/// Turns its renderable about Center at Speed radians a second.
	/// </summary>
	public class Rotator : Behavior {
		/// <summary>
		/// Tells an explicitly set Center apart from the default of following the renderable's own
		/// position.
		/// </summary>
		private bool _hasCenter;
		private Vector2 _center;
		private bool _started;
		private Vector2 _startOffset;
		private float _angle;

		public Rotator(Renderable renderable)
			:
			base(renderable) {
		}

		/// <summary>
		/// The point turned about: the renderable's position unless set.
		/// </summary>
		public Vector2 Center {
			get { return _hasCenter ? _center : Renderable.Position; }
			set {
				_center = value;
				_hasCenter = true;
			}
		}

		public float Speed { get; set; }
		public float RotationOffset { get; set; }

		public override void UpdatePhysics() {
			// The start offset is taken on the first step rather than in the constructor, so
			// Position and Center set after construction count.
			if (!_started) {
				_startOffset = Renderable.Position - Center;
				_started = true;
			}
			// The angle grows by Speed × 0.01 each step, e.g. Speed 1 reaches one radian after 100
			// steps.
			_angle += Speed * Engine.PhysicsTimeStep;
			float cos = (float)Math.Cos(_angle);
			float sin = (float)Math.Sin(_angle);
			// Rotates the start offset by _angle, e.g. (10, 0) at π/2 gives (0, 10); without a set
			// Center the offset is zero, so only the rotation changes.
			Vector2 offset = new Vector2(_startOffset.X * cos - _startOffset.Y * sin, _startOffset.X * sin + _startOffset.Y * cos);
			Renderable.Position = Center + offset;
			Renderable.Rotation = RotationOffset + _angle;
		}
	}
}
