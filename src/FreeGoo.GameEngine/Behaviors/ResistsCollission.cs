/*
 * Lets its body pass through chosen bodies by answering the geometry's collision callback,
 * refusing any collision with a body listed in Resists.
 */
using System.Collections.Generic;
using FarseerGames.FarseerPhysics.Collisions;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.GameEngine.Behaviors {

	/// <summary>
	/// Lets its body pass through the bodies in Resists.
	/// </summary>
	public class ResistsCollission : Behavior {
		public ResistsCollission(BodyRenderable bodyRenderable)
			:
			base(bodyRenderable) {
			Resists = new List<BodyRenderable>();
			bodyRenderable.Geom.OnCollision += OnCollision;
		}

		public IList<BodyRenderable> Resists { get; private set; }

		/// <summary>
		/// Returning false makes the simulator ignore this contact; a geometry whose Tag is not a
		/// BodyRenderable gives null, so it still collides unless null was added to Resists.
		/// </summary>
		private bool OnCollision(Geom geometry1, Geom geometry2) {
			return !Resists.Contains(geometry2.Tag as BodyRenderable);
		}
	}
}
