/*
 * Tests the engine's mouse-driven drag and drop of particles and checks the links that result.
 * xUnit builds a new instance for each test, so every test starts from the constructor's ground
 * and two fixed hooks 60 units apart at height 900. Each test then moves particles with the base
 * class's DragAndDrop, MouseDown, MouseMove, MouseUp and Run helpers. The assertions read each
 * particle's state, its link count and the engine's particle and link collections.
 */
using System.Linq;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine.Renderables.Particles;
using FreeGoo.GameEngine.Renderables.Particles.States;
using Xunit;

namespace FreeGoo.Tests {
	public class UserInputTests : EngineTestBase {
		private readonly Particle _leftHook;
		private readonly Particle _rightHook;

		public UserInputTests() {
			CreateGround();
			// The hooks sit at x 500 and 560, so a drop at x 530 is equally far from both, and the
			// drops near 520 to 540 are in reach of both.
			_leftHook = ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(500, 900), 8);
			_rightHook = ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(560, 900), 8);
		}

		[Fact]
		public void DroppedBallLinksToTheNearestLinkablesInReach() {
			Particle ball = ParticleFactory.CreateMultiLinkParticle(Engine, new Vector2(200, 900), 8);
			// This third hook at x 700 is farther from the drop point (520, 850) than the other
			// two, so the expected pair of links leaves it out.
			ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(700, 900), 8);

			DragAndDrop(ball, new Vector2(520, 850));

			Assert.IsType<Linked>(ball.State);
			Assert.Equal(2, ball.Links.Count);
			Assert.Contains(ball.Links, link => link.Second == _leftHook);
			Assert.Contains(ball.Links, link => link.Second == _rightHook);
		}

		[Fact]
		public void DroppedBallLinksNoMoreThanItsMaximumAndNeedsItsMinimum() {
			Particle simple = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(200, 900), 8);
			Particle rope = ParticleFactory.CreateRopeParticle(Engine, new Vector2(260, 900), 6.4f);
			Particle lonely = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(1000, 900), 8);
			ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(1100, 800), 8);

			DragAndDrop(rope, new Vector2(520, 820));
			DragAndDrop(simple, new Vector2(540, 840));
			// The lone particle lands near the single distant hook at (1100, 800), which is its
			// only linkable, so it is expected to stay unlinked and Free.
			DragAndDrop(lonely, new Vector2(1100, 730));

			Assert.Single(rope.Links);
			Assert.Equal(2, simple.Links.Count);
			Assert.Empty(lonely.Links);
			Assert.IsType<Free>(lonely.State);
		}

		[Fact]
		public void BallDroppedBetweenTwoUnlinkedLinkablesBecomesTheLinkBetweenThem() {
			Particle ball = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(200, 900), 8);

			DragAndDrop(ball, new Vector2(530, 900));

			// The ball is expected to leave the particle list and become the owner of the single
			// new link between the hooks.
			Assert.DoesNotContain(ball, Engine.Particles);
			var link = Assert.Single(Engine.Links);
			Assert.Same(_leftHook, link.First);
			Assert.Same(_rightHook, link.Second);
			Assert.Same(ball, link.OwningLinkable);
		}

		[Fact]
		public void BallDroppedOutOfReachFallsFree() {
			Particle ball = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(200, 900), 8);

			DragAndDrop(ball, new Vector2(200, 500));
			// Two seconds of simulation let the ball fall from y 500 to below y 950.
			Run(2f);

			Assert.IsType<Free>(ball.State);
			Assert.Empty(Engine.Links);
			Assert.True(ball.Position.Y > 950);
		}

		[Fact]
		public void ClickWithoutDragChangesNothing() {
			Particle ball = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(530, 972), 8);
			Run(0.5f);

			Engine.UserInputController.MouseDown(ball.Position);
			Assert.True(ball.IsSelected);
			Engine.UserInputController.MouseUp();
			Run(0.5f);

			Assert.IsType<Free>(ball.State);
			Assert.Empty(Engine.Links);
			Assert.Contains(ball, Engine.Particles);
		}

		[Fact]
		public void OnlyLinkedBallsThatCanBeUnlinkedArePickedUpAgain() {
			Particle multiLink = ParticleFactory.CreateMultiLinkParticle(Engine, new Vector2(200, 900), 8);
			Particle simple = ParticleFactory.CreateSimpleParticle(Engine, new Vector2(250, 900), 8);
			DragAndDrop(multiLink, new Vector2(500, 850));
			DragAndDrop(simple, new Vector2(560, 850));
			// The count is stored so the test can show that the failed pickup leaves simple's
			// links unchanged.
			int simpleLinks = simple.Links.Count;

			Engine.UserInputController.MouseDown(simple.Position);
			Engine.UserInputController.MouseMove(new Vector2(900, 600));
			Run(0.5f);
			Engine.UserInputController.MouseUp();

			// While linked, simple is expected to refuse selection, whereas multiLink below is
			// selected and loses all its links.
			Assert.False(simple.IsSelected);
			Assert.Equal(simpleLinks, simple.Links.Count);

			Engine.UserInputController.MouseDown(multiLink.Position);
			Engine.UserInputController.MouseMove(new Vector2(900, 600));
			Run(0.5f);

			Assert.True(multiLink.IsSelected);
			Assert.Empty(multiLink.Links);
			Assert.DoesNotContain(Engine.Links, link => link.First == multiLink || link.Second == multiLink);
			Engine.UserInputController.MouseUp();
			Run(0.5f);
			Assert.IsType<Free>(multiLink.State);
			// The 400 bound allows for the ball falling during the half second after release.
			Assert.True(Vector2.Distance(multiLink.Position, new Vector2(900, 600)) < 400);
		}
	}
}
