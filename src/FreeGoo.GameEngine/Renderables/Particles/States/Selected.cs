using FarseerGames.FarseerPhysics;

namespace FreeGoo.GameEngine.Renderables.Particles.States {

	/// <summary>
	/// The particle the player holds; it passes through everything.
	/// </summary>
	public class Selected : ParticleState {
		public Selected(Particle particle, ParticleState previousState)
			:
			base(particle) {
			// Kept so that a click without a drag restores the earlier state exactly.
			PreviousState = previousState;
		}

		/// <summary>
		/// The state the particle goes back to when it is let go without a drag.
		/// </summary>
		public ParticleState PreviousState { get; private set; }

		/// <summary>
		/// Whether the particle was moved since it was picked up.
		/// </summary>
		public bool DragStarted { get; set; }

		/// <summary>
		/// None for both, so the held particle neither hits nor is hit while dragged.
		/// </summary>
		public override CollisionCategory StateCollissionCatagory {
			get { return CollisionCategory.None; }
		}

		public override CollisionCategory StateCollidesWith {
			get { return CollisionCategory.None; }
		}

		public override void PerformStatePhysicsAction() {
		}
	}
}
