/*
 * A particle that may link only to a Keyhole, and only when the base Particle rules also allow
 * that link. It refuses every incoming link, so no other object can link to it.
 */
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Factories;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles.States;

namespace FreeGoo.GameEngine.Renderables.Particles.Keys {
	public class Key : Particle {
		public Key(Geom geom, float radius)
			:
			base(geom, radius) {
		}

		public override bool AllowsLinkTo(ILinkable linkable) {
			return
				base.AllowsLinkTo(linkable)
					&& linkable is Keyhole
				;
		}

		public override bool AllowsLinkFrom(ILinkable linkable) {
			return false;
		}
	}
}
