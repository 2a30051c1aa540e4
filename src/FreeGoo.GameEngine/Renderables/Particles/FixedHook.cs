using FarseerGames.FarseerPhysics.Collisions;
using FreeGoo.GameEngine.Renderables.Particles.States;

namespace FreeGoo.GameEngine.Renderables.Particles {

	/// <summary>
	/// A static particle, linked from the start, that cannot be picked up.
	/// </summary>
	public class FixedHook : Particle {
		public FixedHook(Geom geom, float radius)
			:
			base(geom, radius) {
			// Static, so the hook stays where it was placed.
			Body.IsStatic = true;
			CanBeUnlinked = false;
			// Set in Linked state although it has no links; IsLinked below reports true for the
			// same reason.
			State = new Linked(this);
		}

		public override bool IsLinked {
			get { return true; }
		}
	}
}
