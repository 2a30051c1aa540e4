/*
 * A particle that requires exactly two link targets and sets CanBeUnlinked to false; everything
 * else is Particle's default.
 */
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.GameEngine.Renderables.Particles {
	/// <summary>
	/// A simple implementation of Particle.
	/// </summary>
	public class Simple : Particle {
		public Simple(Geom geom, float radius)
			:
			base(geom, radius) {
			MinimumLinkTargets = 2;
			MaximumLinkTargets = 2;
			CanBeUnlinked = false;
		}
	}
}
