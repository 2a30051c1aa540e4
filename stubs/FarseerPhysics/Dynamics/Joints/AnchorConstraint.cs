// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the shared distance-constraint solver for two anchored bodies.
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Dynamics.Joints {
	/// <summary>
	/// Sequential-impulse solver for the distance between two anchor points, acting along the line between
	/// them. Softness follows Farseer: effective mass = 1 / (invMass1 + invMass2 + angular terms + softness),
	/// and the impulse is damped by softness * accumulated impulse, which makes the joint a stiff spring.
	/// </summary>
	internal class AnchorConstraint {
		private readonly Body _body1;
		private readonly Body _body2;
		private readonly Vector2 _anchor1;
		private readonly Vector2 _anchor2;
		private Vector2 _r1;
		private Vector2 _r2;
		private Vector2 _normal;
		private float _inverseEffectiveMass;
		private float _accumulatedImpulse;

		internal AnchorConstraint(Body body1, Vector2 anchor1, Body body2, Vector2 anchor2) {
			_body1 = body1;
			_body2 = body2;
			_anchor1 = anchor1;
			_anchor2 = anchor2;
		}

		internal float AccumulatedImpulse {
			get { return _accumulatedImpulse; }
			set { _accumulatedImpulse = value; }
		}

		/// <summary>Computes lever arms, axis and effective mass; returns the current world distance.</summary>
		internal float Prepare() {
			Vector2 world1 = _body1.GetWorldPosition(_anchor1);
			Vector2 world2 = _body2.GetWorldPosition(_anchor2);
			_r1 = world1 - _body1.Position;
			_r2 = world2 - _body2.Position;
			Vector2 delta = world2 - world1;
			float distance = delta.Length();
			_normal = distance > 1e-6f ? delta / distance : new Vector2(1, 0);
			float rn1 = Cross(_r1, _normal);
			float rn2 = Cross(_r2, _normal);
			_inverseEffectiveMass = _body1.InverseMass + _body2.InverseMass
				+ _body1.InverseMomentOfInertia * rn1 * rn1 + _body2.InverseMomentOfInertia * rn2 * rn2;
			return distance;
		}

		/// <summary>Impulse (positive pushes the anchors apart) that drives the separation speed to -bias.</summary>
		internal float ComputeImpulse(float bias, float softness) {
			float denominator = _inverseEffectiveMass + softness;
			if (denominator <= 0) {
				return 0;
			}
			return -(SeparationSpeed() + bias + softness * _accumulatedImpulse) / denominator;
		}

		internal void Apply(float impulse) {
			Vector2 p = _normal * impulse;
			_body1.LinearVelocity -= p * _body1.InverseMass;
			_body1.AngularVelocity -= _body1.InverseMomentOfInertia * Cross(_r1, p);
			_body2.LinearVelocity += p * _body2.InverseMass;
			_body2.AngularVelocity += _body2.InverseMomentOfInertia * Cross(_r2, p);
		}

		private float SeparationSpeed() {
			Vector2 v1 = _body1.LinearVelocity + new Vector2(-_body1.AngularVelocity * _r1.Y, _body1.AngularVelocity * _r1.X);
			Vector2 v2 = _body2.LinearVelocity + new Vector2(-_body2.AngularVelocity * _r2.Y, _body2.AngularVelocity * _r2.X);
			return Vector2.Dot(v2 - v1, _normal);
		}

		private static float Cross(Vector2 a, Vector2 b) {
			return a.X * b.Y - a.Y * b.X;
		}
	}
}
