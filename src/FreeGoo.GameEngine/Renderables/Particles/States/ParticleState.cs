using FarseerGames.FarseerPhysics;

namespace FreeGoo.GameEngine.Renderables.Particles.States {

	/// <summary>
	/// What a particle is doing: free, linked, selected or sleeping.
	/// </summary>
	public abstract class ParticleState {
		protected ParticleState(Particle particle) {
			Particle = particle;
		}

		public Particle Particle { get; private set; }

		public Engine Engine {
			get { return Particle.Engine; }
		}

		/// <summary>
		/// Whether the player may pick the particle up in this state.
		/// </summary>
		public bool ParticleSelectableInState { get; protected set; }

		/// <summary>
		/// By default a particle is in the free category and collides with everything; Selected
		/// overrides both.
		/// </summary>
		public virtual CollisionCategory StateCollissionCatagory {
			get { return Engine.FreeParticleCollisionCategory; }
		}

		public virtual CollisionCategory StateCollidesWith {
			get { return CollisionCategory.All; }
		}

		public abstract void PerformStatePhysicsAction();
	}
}
