/*
 * A particle with at most one link target that, while linked, pushes its body each physics step
 * with a force along negative Y of buoyancy times gravity's magnitude.
 */
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.GameEngine.Renderables.Particles {

	/// <summary>
	/// A particle that lifts what it is linked to.
	/// </summary>
	public class Balloon : Particle {
		private readonly float _buoyancy;

		public Balloon(Geom geom, float radius, float buoyancy)
			:
			base(geom, radius) {
			_buoyancy = buoyancy;
			MaximumLinkTargets = 1;
		}

		public override void UpdatePhysics() {
			base.UpdatePhysics();
			if (IsLinked) {
				// E.g. a buoyancy of 2 and a gravity of length 300 apply (0, -600) each step.
				Body.ApplyForce(new Vector2(0, -_buoyancy * MixedFactory.Gravity.Length()));
			}
		}
	}
}
