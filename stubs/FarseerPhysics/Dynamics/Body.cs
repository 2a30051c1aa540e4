// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the rigid body.
using System;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Dynamics {
	/// <summary>A rigid body: position, rotation (radians), velocities, mass and accumulated force/torque.</summary>
	public class Body {
		private Vector2 _position;
		private float _rotation;
		private Vector2 _linearVelocity;
		private float _angularVelocity;
		private float _mass = 1;
		private float _momentOfInertia = 1;
		private Vector2 _force;
		private float _torque;

		public Vector2 Position {
			get { return _position; }
			set { _position = value; }
		}

		public float Rotation {
			get { return _rotation; }
			set { _rotation = value; }
		}

		public Vector2 LinearVelocity {
			get { return _linearVelocity; }
			set { _linearVelocity = value; }
		}

		public float AngularVelocity {
			get { return _angularVelocity; }
			set { _angularVelocity = value; }
		}

		public float Mass {
			get { return _mass; }
			set { _mass = value; }
		}

		internal float MomentOfInertia {
			get { return _momentOfInertia; }
			set { _momentOfInertia = value; }
		}

		public bool IsStatic { get; set; }

		public bool IgnoreGravity { get; set; }

		public bool IsDisposed { get; private set; }

		public void Dispose() {
			IsDisposed = true;
		}

		public void ApplyForce(Vector2 force) {
			_force += force;
		}

		public void ApplyForce(ref Vector2 force) {
			_force += force;
		}

		/// <summary>Applies a force at a point given in body coordinates: adds to the force and to the torque.</summary>
		public void ApplyForceAtLocalPoint(ref Vector2 force, ref Vector2 localPoint) {
			Vector2 arm = Rotate(localPoint, _rotation);
			_force += force;
			_torque += arm.X * force.Y - arm.Y * force.X;
		}

		public void GetWorldPosition(ref Vector2 localPosition, out Vector2 worldPosition) {
			worldPosition = _position + Rotate(localPosition, _rotation);
		}

		public Vector2 GetWorldPosition(Vector2 localPosition) {
			return _position + Rotate(localPosition, _rotation);
		}

		public Vector2 GetLocalPosition(Vector2 worldPosition) {
			return Rotate(worldPosition - _position, -_rotation);
		}

		internal Vector2 Force {
			get { return _force; }
		}

		internal float Torque {
			get { return _torque; }
		}

		/// <summary>0 for static bodies (and for a non-positive mass), so they are never moved by impulses.</summary>
		internal float InverseMass {
			get { return IsStatic || _mass <= 0 ? 0 : 1 / _mass; }
		}

		internal float InverseMomentOfInertia {
			get { return IsStatic || _momentOfInertia <= 0 ? 0 : 1 / _momentOfInertia; }
		}

		internal void ClearForces() {
			_force = Vector2.Zero;
			_torque = 0;
		}

		internal static Vector2 Rotate(Vector2 v, float angle) {
			float cos = (float)Math.Cos(angle);
			float sin = (float)Math.Sin(angle);
			return new Vector2(v.X * cos - v.Y * sin, v.X * sin + v.Y * cos);
		}
	}
}
