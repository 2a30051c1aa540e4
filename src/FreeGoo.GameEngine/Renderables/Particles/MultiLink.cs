/*
 * A particle type with no settings of its own, so its linking and physics behaviour are all
 * Particle's defaults.
 */
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles.States;

namespace FreeGoo.GameEngine.Renderables.Particles {
	public class MultiLink : Particle {
		public MultiLink(Geom geom, float radius)
			:
			base(geom, radius) {
		}
	}
}
