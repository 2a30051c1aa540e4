// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the convex collision polygon attached to a body.
using System;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics.Collisions {
	/// <summary>
	/// A convex polygon in body coordinates. The factories list vertices in order of increasing angle
	/// (counter-clockwise with y up, clockwise on a y-down screen); collision detection accepts either order.
	/// </summary>
	public class Geom {
		private readonly Body _body;
		private readonly Vertices _localVertices;
		private readonly Vertices _worldVertices = new Vertices();
		private Vector2 _worldCenter;
		private float _boundingRadius;

		public CollisionEventHandler OnCollision;

		internal Geom(Body body, Vertices localVertices) {
			_body = body;
			_localVertices = localVertices;
			FrictionCoefficient = 0.2f;
			RestitutionCoefficient = 0;
			CollisionEnabled = true;
			CollisionCategories = CollisionCategory.All;
			CollidesWith = CollisionCategory.All;
		}

		public Body Body {
			get { return _body; }
		}

		public Vertices LocalVertices {
			get { return _localVertices; }
		}

		/// <summary>The local vertices placed at the body's current position and rotation.</summary>
		internal Vertices WorldVertices {
			get {
				UpdateWorldVertices();
				return _worldVertices;
			}
		}

		public float FrictionCoefficient { get; set; }

		public float RestitutionCoefficient { get; set; }

		public bool CollisionEnabled { get; set; }

		public CollisionCategory CollisionCategories { get; set; }

		public CollisionCategory CollidesWith { get; set; }

		public object Tag { get; set; }

		internal Vector2 WorldCenter {
			get { return _worldCenter; }
		}

		internal float BoundingRadius {
			get { return _boundingRadius; }
		}

		/// <summary>Recomputes the world vertices, their centre and the bounding-circle radius.</summary>
		internal void UpdateWorldVertices() {
			_worldVertices.Clear();
			Vector2 position = _body.Position;
			float cos = (float)Math.Cos(_body.Rotation);
			float sin = (float)Math.Sin(_body.Rotation);
			Vector2 sum = Vector2.Zero;
			foreach (Vector2 v in _localVertices) {
				Vector2 world = new Vector2(position.X + v.X * cos - v.Y * sin, position.Y + v.X * sin + v.Y * cos);
				_worldVertices.Add(world);
				sum += world;
			}
			_worldCenter = _worldVertices.Count > 0 ? sum / _worldVertices.Count : position;
			float radiusSquared = 0;
			foreach (Vector2 v in _worldVertices) {
				radiusSquared = Math.Max(radiusSquared, (v - _worldCenter).LengthSquared());
			}
			_boundingRadius = (float)Math.Sqrt(radiusSquared);
		}
	}
}
