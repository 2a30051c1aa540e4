// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the simulator stepping bodies, springs, joints and collisions.
using System;
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Dynamics.Joints;
using FarseerGames.FarseerPhysics.Dynamics.Springs;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FarseerGames.FarseerPhysics {
	/// <summary>
	/// Each Update(dt): springs, velocity integration, sequential-impulse joints, position integration,
	/// separating-axis collisions between convex geoms, then forces are cleared. Adding twice is a no-op;
	/// objects may be added or removed from callbacks while a step runs.
	/// </summary>
	public class PhysicsSimulator {
		/// <summary>
		/// Advances a set of registered bodies, geoms, joints and springs by one time step per
		/// Update, in a fixed order: drop disposed objects, update springs, integrate velocities
		/// with gravity, run ten joint iterations, integrate positions, then resolve collisions
		/// pair by pair. A dt of zero or less does nothing. A single membership set is shared by
		/// all four lists, so an object is registered at most once, and only registered geoms can
		/// collide. Collisions use a separating-axis test on world vertices, then push the bodies
		/// apart by inverse mass and apply restitution and friction impulses. Forces on every body
		/// are cleared after each step. Collision handlers run before the response, and the pair is
		/// checked again afterwards, so a handler that disables or removes a geom stops its
		/// response in the same step.
		/// </summary>
		private const int JointIterations = 10;

		private readonly List<Body> _bodies = new List<Body>();
		private readonly List<Geom> _geoms = new List<Geom>();
		private readonly List<Joint> _joints = new List<Joint>();
		private readonly List<Spring> _springs = new List<Spring>();
		private readonly HashSet<object> _members = new HashSet<object>();
		private readonly Vector2 _gravity;

		public PhysicsSimulator(Vector2 gravity) {
			_gravity = gravity;
		}

		public void Add(Body body) {
			AddItem(_bodies, body);
		}

		public void Remove(Body body) {
			RemoveItem(_bodies, body);
		}

		public void Add(Geom geom) {
			AddItem(_geoms, geom);
		}

		public void Remove(Geom geom) {
			RemoveItem(_geoms, geom);
		}

		public void Add(Joint joint) {
			AddItem(_joints, joint);
		}

		public void Remove(Joint joint) {
			RemoveItem(_joints, joint);
		}

		public void Add(Spring spring) {
			AddItem(_springs, spring);
		}

		public void Remove(Spring spring) {
			RemoveItem(_springs, spring);
		}

		public void Update(float dt) {
			if (dt <= 0) {
				return;
			}
			DropDisposed();
			UpdateSprings(dt);
			IntegrateVelocities(dt);
			SolveJoints(dt);
			IntegratePositions(dt);
			HandleCollisions();
			foreach (Body body in _bodies) {
				body.ClearForces();
			}
		}

		private void DropDisposed() {
			RemoveWhere(_bodies, delegate(Body body) { return body.IsDisposed; });
			RemoveWhere(_geoms, delegate(Geom geom) { return geom.Body == null || geom.Body.IsDisposed; });
			foreach (Joint joint in _joints) {
				joint.Validate();
			}
			RemoveWhere(_joints, delegate(Joint joint) { return joint.IsDisposed; });
			RemoveWhere(_springs, delegate(Spring spring) { return spring.IsDisposed; });
		}

		private void UpdateSprings(float dt) {
			foreach (Spring spring in _springs.ToArray()) {
				if (spring.IsDisposed) {
					continue;
				}
				spring.Validate();
				if (!spring.IsDisposed) {
					spring.Update(dt);
				}
			}
			RemoveWhere(_springs, delegate(Spring spring) { return spring.IsDisposed; });
		}

		private void IntegrateVelocities(float dt) {
			foreach (Body body in _bodies) {
				if (body.IsStatic) {
					continue;
				}
				Vector2 acceleration = body.Force * body.InverseMass;
				if (!body.IgnoreGravity) {
					acceleration += _gravity;
				}
				body.LinearVelocity += acceleration * dt;
				body.AngularVelocity += body.Torque * body.InverseMomentOfInertia * dt;
			}
		}

		private void SolveJoints(float dt) {
			List<Joint> active = new List<Joint>();
			foreach (Joint joint in _joints) {
				if (!joint.IsBroken && !joint.IsDisposed) {
					active.Add(joint);
				}
			}
			foreach (Joint joint in active) {
				joint.PreStep(dt);
			}
			for (int i = 0; i < JointIterations; i++) {
				foreach (Joint joint in active) {
					joint.Iterate();
				}
			}
			foreach (Joint joint in active) {
				joint.CheckBreakpoint();
			}
		}

		private void IntegratePositions(float dt) {
			foreach (Body body in _bodies) {
				if (body.IsStatic) {
					continue;
				}
				body.Position += body.LinearVelocity * dt;
				body.Rotation += body.AngularVelocity * dt;
			}
		}

		private void HandleCollisions() {
			Geom[] geoms = _geoms.ToArray();
			foreach (Geom geom in geoms) {
				geom.UpdateWorldVertices();
			}
			for (int i = 0; i < geoms.Length; i++) {
				for (int j = i + 1; j < geoms.Length; j++) {
					Geom g1 = geoms[i];
					Geom g2 = geoms[j];
					if (!CanCollide(g1, g2)) {
						continue;
					}
					Vector2 normal;
					float depth;
					if (!Intersect(g1, g2, out normal, out depth)) {
						continue;
					}
					bool respond = Notify(g1, g2);
					respond &= Notify(g2, g1);
					if (respond && CanCollide(g1, g2)) {
						Respond(g1, g2, normal, depth);
					}
				}
			}
		}

		private bool CanCollide(Geom g1, Geom g2) {
			Body b1 = g1.Body;
			Body b2 = g2.Body;
			return b1 != b2
				&& !(b1.IsStatic && b2.IsStatic)
				&& !b1.IsDisposed && !b2.IsDisposed
				&& g1.CollisionEnabled && g2.CollisionEnabled
				&& (g1.CollisionCategories & g2.CollidesWith) != CollisionCategory.None
				&& (g2.CollisionCategories & g1.CollidesWith) != CollisionCategory.None
				&& _members.Contains(g1) && _members.Contains(g2);
		}

		/// <summary>Calls every handler of geom.OnCollision with (geom, other); false if any returned false.</summary>
		private static bool Notify(Geom geom, Geom other) {
			CollisionEventHandler handlers = geom.OnCollision;
			if (handlers == null) {
				return true;
			}
			bool result = true;
			foreach (CollisionEventHandler handler in handlers.GetInvocationList()) {
				if (!handler(geom, other)) {
					result = false;
				}
			}
			return result;
		}

		/// <summary>Separating-axis test; normal points from g1 toward g2 and depth is the overlap along it.</summary>
		private static bool Intersect(Geom g1, Geom g2, out Vector2 normal, out float depth) {
			normal = Vector2.Zero;
			depth = float.MaxValue;
			Vertices a = g1.WorldVertices;
			Vertices b = g2.WorldVertices;
			if (a.Count < 2 || b.Count < 2) {
				return false;
			}
			float reach = g1.BoundingRadius + g2.BoundingRadius;
			if ((g2.WorldCenter - g1.WorldCenter).LengthSquared() > reach * reach) {
				return false;
			}
			if (!FindLeastOverlap(a, a, b, ref normal, ref depth) || !FindLeastOverlap(b, a, b, ref normal, ref depth)) {
				return false;
			}
			if (Vector2.Dot(normal, g2.WorldCenter - g1.WorldCenter) < 0) {
				normal = -normal;
			}
			return true;
		}

		/// <summary>Tests the edge normals of edges; false as soon as one separates a and b.</summary>
		private static bool FindLeastOverlap(Vertices edges, Vertices a, Vertices b, ref Vector2 normal, ref float depth) {
			for (int i = 0; i < edges.Count; i++) {
				Vector2 edge = edges[(i + 1) % edges.Count] - edges[i];
				Vector2 axis = new Vector2(-edge.Y, edge.X);
				if (axis.LengthSquared() < 1e-12f) {
					continue;
				}
				axis.Normalize();
				float minA, maxA, minB, maxB;
				Project(a, axis, out minA, out maxA);
				Project(b, axis, out minB, out maxB);
				float overlap = Math.Min(maxA, maxB) - Math.Max(minA, minB);
				if (overlap <= 0) {
					return false;
				}
				if (overlap < depth) {
					depth = overlap;
					normal = axis;
				}
			}
			return true;
		}

		private static void Project(Vertices vertices, Vector2 axis, out float min, out float max) {
			min = float.MaxValue;
			max = float.MinValue;
			foreach (Vector2 v in vertices) {
				float d = Vector2.Dot(v, axis);
				min = Math.Min(min, d);
				max = Math.Max(max, d);
			}
		}

		/// <summary>Separates the bodies by inverse mass, then applies restitution and capped Coulomb friction.</summary>
		private static void Respond(Geom g1, Geom g2, Vector2 normal, float depth) {
			Body b1 = g1.Body;
			Body b2 = g2.Body;
			float inverseMass1 = b1.InverseMass;
			float inverseMass2 = b2.InverseMass;
			float inverseMassSum = inverseMass1 + inverseMass2;
			if (inverseMassSum <= 0) {
				return;
			}
			b1.Position -= normal * (depth * inverseMass1 / inverseMassSum);
			b2.Position += normal * (depth * inverseMass2 / inverseMassSum);
			g1.UpdateWorldVertices();
			g2.UpdateWorldVertices();

			Vector2 relative = b2.LinearVelocity - b1.LinearVelocity;
			float normalSpeed = Vector2.Dot(relative, normal);
			if (normalSpeed >= 0) {
				return;
			}
			float restitution = Math.Max(g1.RestitutionCoefficient, g2.RestitutionCoefficient);
			float normalImpulse = -(1 + restitution) * normalSpeed / inverseMassSum;
			b1.LinearVelocity -= normal * (normalImpulse * inverseMass1);
			b2.LinearVelocity += normal * (normalImpulse * inverseMass2);

			relative = b2.LinearVelocity - b1.LinearVelocity;
			Vector2 tangent = relative - normal * Vector2.Dot(relative, normal);
			float tangentSpeed = tangent.Length();
			if (tangentSpeed < 1e-6f) {
				return;
			}
			tangent /= tangentSpeed;
			float friction = (float)Math.Sqrt(Math.Max(0, g1.FrictionCoefficient * g2.FrictionCoefficient));
			float frictionImpulse = Math.Min(tangentSpeed / inverseMassSum, friction * normalImpulse);
			b1.LinearVelocity += tangent * (frictionImpulse * inverseMass1);
			b2.LinearVelocity -= tangent * (frictionImpulse * inverseMass2);
		}

		private void AddItem<T>(List<T> list, T item) where T : class {
			if (item != null && _members.Add(item)) {
				list.Add(item);
			}
		}

		private void RemoveItem<T>(List<T> list, T item) where T : class {
			if (item != null && _members.Remove(item)) {
				list.Remove(item);
			}
		}

		private void RemoveWhere<T>(List<T> list, Predicate<T> match) where T : class {
			for (int i = list.Count - 1; i >= 0; i--) {
				if (match(list[i])) {
					_members.Remove(list[i]);
					list.RemoveAt(i);
				}
			}
		}
	}
}
