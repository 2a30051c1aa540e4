/*
 * Base for engine objects that register in Engine.Renderables, run their attached behaviors on
 * each physics update and refresh an optional renderer on each graphics update. Delete reads
 * Engine, so AddToEngine must run first.
 */
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Behaviors;
using FreeGoo.GameEngine.Interfaces;

namespace FreeGoo.GameEngine.Renderables {

	/// <summary>
	/// Anything in the engine that has a renderer.
	/// </summary>
	public abstract class Renderable {
		#region Fields

		private readonly List<Behavior> _behaviors = new List<Behavior>();

		#endregion

		#region Properties

		public Engine Engine { get; private set; }
		public string Identifier { get; set; }
		public IRenderer Renderer { get; set; }
		public bool ScheduledForDelete { get; set; }
		public virtual Vector2 Position { get; set; }
		public virtual float Rotation { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Runs the behavior once each physics step; a behavior is added once only.
		/// </summary>
		public void AddBehavior(Behavior behavior) {
			// Contains uses Behavior's equality, so the same instance added twice keeps one entry.
			if (!_behaviors.Contains(behavior)) {
				_behaviors.Add(behavior);
			}
		}

		public virtual void AddToEngine(Engine engine) {
			Engine = engine;
			Engine.Renderables.Add(this);
		}

		public virtual void Delete() {
			// The flag is set although removal follows at once, so code still holding this
			// reference, such as the input controller, treats the object as gone.
			ScheduledForDelete = true;
			Engine.Renderables.Remove(this);
			if (Renderer != null) {
				Renderer.Delete();
			}
		}

		public virtual void UpdatePhysics() {
			// Behaviors run in the order they were added.
			foreach (Behavior behavior in _behaviors) {
				behavior.UpdatePhysics();
			}
		}

		public virtual void UpdateGraphics() {
			if (Renderer != null) {
				Renderer.Update();
			}
		}

		#endregion
	}
}
