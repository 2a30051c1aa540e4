/*
 * The state for a linked particle. It puts the particle in the linked collision category, lets it
 * collide only with the static category, and adds no action on each physics step.
 */
using FarseerGames.FarseerPhysics;
using FarseerGames.FarseerPhysics.Dynamics;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.GameEngine.Renderables.Particles.States {
	public class Linked : ParticleState {
		public Linked(Particle particle)
			:
			base(particle) {
		}

		public override CollisionCategory StateCollissionCatagory {
			get {
				return Engine.LinkedParticleCollisionCategory;
			}
		}

		public override CollisionCategory StateCollidesWith {
			get { 
				return Engine.StaticCollisionCategory;
			}
		}

		public override void PerformStatePhysicsAction() {
		}
	}
}
