/*
 * A particle that links to exactly one target. It builds a string link instead of the default link
 * kind, owned by itself, and doubles the link breakpoint factor inherited from the base.
 */
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles.States;

namespace FreeGoo.GameEngine.Renderables.Particles {
	public class Rope : Particle {
		public Rope(Geom geom, float radius)
			:
			base(geom, radius) {
			MinimumLinkTargets = 1;
			MaximumLinkTargets = 1;
			LinkableDistanceLinkBias = 1f;
			LinkBreakpointFactor *= 2f;
		}

		protected override Link CreateActualLink(ILinkable first, ILinkable second) {
			return MixedFactory.CreateStringLinkBetweenLinkableObjects(Engine, first, second, this);
		}

	}
}
