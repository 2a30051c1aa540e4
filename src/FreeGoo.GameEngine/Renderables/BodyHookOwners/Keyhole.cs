using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Particles.Keys;

namespace FreeGoo.GameEngine.Renderables.BodyHookOwners {

	/// <summary>
	/// A body hook that only keys link to.
	/// </summary>
	public class Keyhole : BodyHook {
		public Keyhole(BodyRenderable owningBodyRenderable, Vector2 worldPosition, float radius)
			:
			base(owningBodyRenderable, worldPosition, radius) {
		}

		/// <summary>
		/// Only keys may link in. AllowsLinkTo stays false, so a keyhole never starts a link.
		/// </summary>
		public override bool AllowsLinkFrom(ILinkable linkable) {
			return linkable is Key;
		}
	}
}
