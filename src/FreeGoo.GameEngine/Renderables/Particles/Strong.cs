using FarseerGames.FarseerPhysics.Collisions;

namespace FreeGoo.GameEngine.Renderables.Particles {

	/// <summary>
	/// A particle whose links take three times the load before they break.
	/// </summary>
	public class Strong : Particle {
		public Strong(Geom geom, float radius)
			:
			base(geom, radius) {
			// Multiplies rather than sets, so it builds on the base factor: 1 × 3 = 3.
			LinkBreakpointFactor *= 3f;
		}
	}
}
