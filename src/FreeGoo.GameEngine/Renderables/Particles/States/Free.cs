/*
 * Lets a free particle be picked up and adds no per-step physics action.
 */
namespace FreeGoo.GameEngine.Renderables.Particles.States {
	public class Free : ParticleState {
		public Free(Particle particle)
			:
			base(particle) {
			ParticleSelectableInState = true;
		}

		public override void PerformStatePhysicsAction() {
		}
	}
}
