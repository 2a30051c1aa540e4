using FarseerGames.FarseerPhysics.Collisions;
using FreeGoo.GameEngine.Renderables.Links;

namespace FreeGoo.GameEngine.Renderables.Particles {

	/// <summary>
	/// A particle whose links are slider joints: they give way when pushed together.
	/// </summary>
	public class Chain : Particle {
		public Chain(Geom geom, float radius)
			:
			base(geom, radius) {
			// A chain holds at most two links.
			MaximumLinkTargets = 2;
		}

		/// <summary>
		/// This also covers links made between two others when a chain is dropped between them,
		/// since CreateLinkBetween calls this.
		/// </summary>
		protected override Link CreateActualLink(ILinkable first, ILinkable second) {
			return MixedFactory.CreateSliderJointLinkBetweenLinkableObjects(Engine, first, second, this);
		}
	}
}
