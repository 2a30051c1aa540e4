/*
 * Wraps a Farseer geometry and its body as a renderable. The geometry's Tag points back here so
 * collision callbacks can find the renderable, and Position and Rotation read and write the body.
 * Adding to an engine puts the body and then the geometry into its simulator, and deleting takes
 * them out in reverse order. A deadly body schedules any particle it touches for deletion.
 */
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Particles;

namespace FreeGoo.GameEngine.Renderables {

	/// <summary>
	/// A renderable with a physics body and its geometry.
	/// </summary>
	public class BodyRenderable : Renderable {
		#region Fields

		private bool _isDeadly;

		#endregion

		#region Constructors

		public BodyRenderable(Geom geom) {
			Geom = geom;
			// Collision handlers, here and in ResistsCollission, map a geometry back to its
			// renderable through Tag.
			Geom.Tag = this;
			Geom.OnCollision += OnCollision;
		}

		#endregion

		#region Properties

		public Geom Geom { get; private set; }

		public Body Body {
			get { return Geom.Body; }
		}

		public override Vector2 Position {
			get { return Body.Position; }
			set { Body.Position = value; }
		}

		public override float Rotation {
			get { return Body.Rotation; }
			set { Body.Rotation = value; }
		}

		/// <summary>
		/// A particle that touches a deadly body is deleted.
		/// </summary>
		public bool IsDeadly {
			get { return _isDeadly; }
			set {
				_isDeadly = value;
				// Tells the renderer so it can redraw the new state.
				StateChanged();
			}
		}

		#endregion

		#region Methods

		public override void AddToEngine(Engine engine) {
			base.AddToEngine(engine);
			Engine.PhysicsSimulator.Add(Body);
			Engine.PhysicsSimulator.Add(Geom);
		}

		public override void Delete() {
			base.Delete();
			Engine.PhysicsSimulator.Remove(Geom);
			Engine.PhysicsSimulator.Remove(Body);
			Body.Dispose();
		}

		protected void StateChanged() {
			// A renderable has no renderer until the factory sets one after it joins the engine.
			if (Renderer != null) {
				Renderer.StateChanged();
			}
		}

		/// <summary>
		/// Only schedules the particle, so deletion waits for Engine.UpdatePhysics after the
		/// simulator step; returning true keeps every collision.
		/// </summary>
		private bool OnCollision(Geom geometry1, Geom geometry2) {
			Particle particle = geometry2.Tag as Particle;
			if (IsDeadly && particle != null) {
				particle.ScheduledForDelete = true;
			}
			return true;
		}

		#endregion
	}
}
