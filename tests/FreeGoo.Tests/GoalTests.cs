/*
 * Checks how a goal rescues balls: only balls of the kinds it accepts count, balls close to it are
 * rescued at once, free ones farther off are drawn in, and linked ones are left alone. The last
 * test checks that a link built near a sleeping ball wakes it.
 */
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables.Particles;
using Xunit;

namespace FreeGoo.Tests {
	public class GoalTests : EngineTestBase {
		[Fact]
		public void GoalRescuesAcceptedFreeBallsInItsRangeAndCountsThem() {
			// The accepted kinds are a comma list of names; the Simple ball 2 away is not on it
			// and the other ball is 440 away, so only one is rescued within three frames.
			Goal goal = MixedFactory.CreateGoal(Engine, new Vector2(640, 500), "MultiLink,Rope");
			Particle accepted = ParticleFactory.CreateMultiLinkParticle(Engine, new Vector2(640, 500), 8);
			Particle otherType = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(642, 500), 8);
			Particle farAway = ParticleFactory.CreateMultiLinkParticle(Engine, new Vector2(200, 500), 8);

			Run(0.05f);

			Assert.Equal(1, goal.RescuedCount);
			Assert.DoesNotContain(accepted, Engine.Particles);
			Assert.Contains(otherType, Engine.Particles);
			Assert.Contains(farAway, Engine.Particles);
		}

		[Fact]
		public void GoalVacuumsInTheFreeBallsItAcceptsAndLeavesLinkedOnes() {
			Goal goal = MixedFactory.CreateGoal(Engine, new Vector2(640, 500), "all");
			Particle free = ParticleFactory.CreateMultiLinkParticle(Engine, new Vector2(660, 500), 8);
			Particle hook = ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(615, 450), 8);
			Particle linked = ParticleFactory.CreateMultiLinkParticle(Engine, new Vector2(615, 500), 8);
			linked.CreateLinkTo(hook);

			Run(1f);

			// The free ball, out of rescue range and falling, is drawn in and rescued; the linked one hangs where it was.
			Assert.Equal(1, goal.RescuedCount);
			Assert.DoesNotContain(free, Engine.Particles);
			Assert.Contains(linked, Engine.Particles);
			// The ball hanging at x 615 below its hook must not be pulled toward the goal at 640.
			Assert.True(linked.Position.X < 617, linked.Position.ToString());
		}

		[Fact]
		public void SleepingBallWakesWhenALinkComesNear() {
			CreateGround();
			Particle left = ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(560, 970), 8);
			Particle right = ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(640, 970), 8);
			Particle near = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(600, 972), 8);
			Particle far = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(200, 972), 8);
			near.IsSleeping = true;
			far.IsSleeping = true;
			Run(1f);
			Assert.True(near.IsSleeping);

			// The new link between the hooks at 560 and 640 passes over the sleeping ball at 600
			// but stays 400 from the one at 200.
			left.CreateLinkTo(right);
			Run(6f);

			Assert.False(near.IsSleeping);
			Assert.True(far.IsSleeping);
		}
	}
}
