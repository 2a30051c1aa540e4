/*
 * Checks links between balls: breaking past a breakpoint, stretching with softness, which link
 * kind and breakpoint each particle makes, and a string link that pulls only when stretched. Most
 * tests hang a ball 50 below a fixed hook.
 */
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles;
using FreeGoo.GameEngine.Renderables.Particles.States;
using Xunit;

namespace FreeGoo.Tests {
	public class LinkTests : EngineTestBase {
		/// <summary>
		/// Hangs a multi-link ball 50 below a fixed hook at the given x and links the ball to the
		/// hook.
		/// </summary>
		private Link Hang(float x, out Particle ball) {
			Particle hook = ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(x, 300), 8);
			ball = ParticleFactory.CreateMultiLinkParticle(Engine, new Vector2(x, 350), 8);
			return ball.CreateLinkTo(hook);
		}

		[Fact]
		public void LinkStretchedPastItsBreakpointBreaksAndLeavesTheBallFree() {
			Particle heldBall;
			Particle brokenBall;
			Link held = Hang(300, out heldBall);
			Link broken = Hang(600, out brokenBall);
			// A breakpoint of 0.01 breaks under the ball's own weight, freeing it to fall from 350
			// past 500.
			broken.Joint.Breakpoint = 0.01f;

			Run(1f);

			Assert.Contains(held, Engine.Links);
			Assert.IsType<Linked>(heldBall.State);
			Assert.DoesNotContain(broken, Engine.Links);
			Assert.IsType<Free>(brokenBall.State);
			Assert.True(brokenBall.Position.Y > 500);
		}

		[Fact]
		public void SofterJointsStretchMoreUnderTheSameLoad() {
			Particle stiffBall;
			Particle softBall;
			Link stiff = Hang(300, out stiffBall);
			Link soft = Hang(600, out softBall);
			soft.Joint.Softness = 2 * MixedFactory.DefaultPinJointSoftness;

			Run(3f);

			float stiffStretch = Vector2.Distance(stiff.LinkStart, stiff.LinkEnd) - stiff.TargetDistance;
			float softStretch = Vector2.Distance(soft.LinkStart, soft.LinkEnd) - soft.TargetDistance;
			Assert.True(stiffStretch > 0);
			// Doubling the softness must give at least one and a half times the stretch of the
			// default joint.
			Assert.True(softStretch > 1.5f * stiffStretch, stiffStretch + " / " + softStretch);
		}

		[Fact]
		public void LinkKindsFollowTheParticleThatMakesThem() {
			Particle hook = ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(300, 300), 8);
			Link pin = ParticleFactory.CreateMultiLinkParticle(Engine, new Vector2(300, 350), 8).CreateLinkTo(hook);
			Link chain = ParticleFactory.CreateChainParticle(Engine, new Vector2(350, 300), 6.4f).CreateLinkTo(hook);
			Link rope = ParticleFactory.CreateRopeParticle(Engine, new Vector2(250, 300), 6.4f).CreateLinkTo(hook);
			Link strong = ParticleFactory.CreateStrongParticle(Engine, new Vector2(300, 250), 9.6f).CreateLinkTo(hook);

			Assert.IsType<PinJointLink>(pin);
			Assert.IsType<SliderJointLink>(chain);
			Assert.IsType<StringLink>(rope);
			// Each ball starts 50 from the hook, so the breakpoint is PinJointBreakpoint × 50,
			// doubled for the rope and tripled for the strong ball.
			Assert.Equal(MixedFactory.PinJointBreakpoint * 50, pin.Joint.Breakpoint, 3);
			Assert.Equal(2 * MixedFactory.PinJointBreakpoint * 50, rope.Joint.Breakpoint, 3);
			Assert.Equal(3 * MixedFactory.PinJointBreakpoint * 50, strong.Joint.Breakpoint, 3);
		}

		[Fact]
		public void StringLinkIsTautOnlyWhenStretched() {
			Particle hook = ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(300, 300), 8);
			Particle ball = ParticleFactory.CreateRopeParticle(Engine, new Vector2(300, 350), 6.4f);
			Link rope = ball.CreateLinkTo(hook);
			rope.WantedTargetDistance = 100;
			Run(3f);
			// Lengthening the rope from 50 to 100 lets the ball fall until the rope is taut, about
			// 100 from the hook.
			Assert.InRange(Vector2.Distance(ball.Position, hook.Position), 95, 105);

			rope.WantedTargetDistance = 200;
			// Held static 50 from the hook, the ball leaves the 200 rope slack; its target still
			// reaches 200 and the link survives.
			ball.Body.IsStatic = true;
			ball.Position = new Vector2(300, 350);
			Run(3f);
			Assert.Equal(200, rope.TargetDistance, 0);
			Assert.Contains(rope, Engine.Links);
		}
	}
}
