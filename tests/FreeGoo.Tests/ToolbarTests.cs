/*
 * Repeats on the engine what the game window's toolbar does: building a linked grid, adding balls,
 * scheduling links and particles for deletion, fixing balls and stepping time. The last test
 * checks how ProgressUntil turns a target time into fixed physics steps and counts frames.
 */
using System.Linq;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles;
using Xunit;

namespace FreeGoo.Tests {

	/// <summary>
	/// The engine calls of GameWindow's toolbar.
	/// </summary>
	public class ToolbarTests : EngineTestBase {
		/// <summary>
		/// GameWindow.CreateGrid_Click's loops.
		/// </summary>
		private void CreateGrid() {
			int cols = 8;
			int rows = 13;
			int spacing = 40;
			int height = 50;
			Particle[,] parts = new Particle[cols, rows];
			for (int col = 0; col < cols; col++) {
				for (int row = 0; row < rows; row++) {
					// 8 columns 40 apart and 13 rows 50 apart make 104 balls, from (50, -50) to
					// (330, 550).
					parts[col, row] = ParticleFactory.CreateMultiLinkParticle(Engine, new Vector2(50 + col * spacing, -50 + row * height), 8);
				}
			}
			for (int col = 0; col < cols; col++) {
				for (int row = 0; row < rows; row++) {
					// Each ball links right, down and along both diagonals of its cell: 91 + 96 +
					// 2 × 84 = 355 link calls in all.
					if (col < cols - 1) {
						MixedFactory.CreatePinJointLinkBetweenLinkableObjects(Engine, parts[col, row], parts[col + 1, row], parts[col, row]);
					}
					if (row < rows - 1) {
						MixedFactory.CreatePinJointLinkBetweenLinkableObjects(Engine, parts[col, row], parts[col, row + 1], parts[col, row]);
					}
					if (col < cols - 1 && row < rows - 1) {
						MixedFactory.CreatePinJointLinkBetweenLinkableObjects(Engine, parts[col + 1, row], parts[col, row + 1], parts[col + 1, row]);
						MixedFactory.CreatePinJointLinkBetweenLinkableObjects(Engine, parts[col, row], parts[col + 1, row + 1], parts[col, row]);
					}
				}
			}
		}

		[Fact]
		public void GridStandsOnAStaticRectangle() {
			// The floor top is at 580 - 20 = 560, just below the lowest row at 550 plus its radius
			// 8.
			MixedFactory.CreateFixedRectangle(Engine, new Vector2(640, 580), new Vector2(1280, 40), 0);
			CreateGrid();
			int links = Engine.Links.Count;

			Run(4f);

			Assert.Equal(104, Engine.Particles.Count);
			Assert.Equal(links, Engine.Links.Count);
			float lowest = Engine.Particles.Max(particle => particle.Position.Y);
			float highest = Engine.Particles.Min(particle => particle.Position.Y);
			// The grid spans 600 from top row to bottom row at the start; the ranges allow some
			// sag while the bottom stays on the floor.
			Assert.InRange(lowest, 545, 560);
			Assert.InRange(lowest - highest, 550, 610);
		}

		[Fact]
		public void ToolbarAddsBallsAndClearsParticlesAndLinksAfterTheNextStep() {
			CreateGrid();
			Particle balloon = ParticleFactory.CreateBalloonParticle(Engine, new Vector2(150, 0), 9.6f);
			Particle chain = ParticleFactory.CreateChainParticle(Engine, new Vector2(150, 0), 6.4f);
			Particle hook = ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(190, -50), 8);
			Assert.Equal(107, Engine.Particles.Count);
			Assert.Contains(balloon, Engine.Renderables);
			Assert.Contains(chain, Engine.Renderables);
			Assert.Contains(hook, Engine.Renderables);

			foreach (Link link in Engine.Links) {
				link.ScheduledForDelete = true;
			}
			Assert.NotEmpty(Engine.Links);
			// Scheduled links stay in the list until a step runs; Run(0.02) makes two frames,
			// after which all but one particle must report not linked.
			Run(0.02f);
			Assert.Empty(Engine.Links);
			Assert.Equal(107, Engine.Particles.Count);
			Assert.Equal(106, Engine.Particles.Count(particle => !particle.IsLinked));

			foreach (Particle particle in Engine.Particles) {
				particle.ScheduledForDelete = true;
			}
			Run(0.02f);
			Assert.Empty(Engine.Particles);
			Assert.Empty(Engine.Renderables);
		}

		[Fact]
		public void FixParticlesMakesTheBallsStatic() {
			CreateGrid();
			foreach (Particle particle in Engine.Particles) {
				particle.Body.IsStatic = true;
			}
			Vector2 before = Engine.Particles[0].Position;

			Run(1f);

			Assert.Equal(before, Engine.Particles[0].Position);
		}

		[Fact]
		public void ProgressUntilRunsFixedStepsUpToTheTimeAndCountsFrames() {
			Engine.ProgressUntil(0.5f);
			// Fifty physics frames in half a second means a fixed step of a hundredth of a second;
			// each ProgressUntil call counts one render frame.
			Assert.Equal(50, Engine.PhysicsFrameCount);
			Assert.Equal(1, Engine.RenderFrameCount);

			Engine.ProgressUntil(0.505f);
			// Going to 0.505 adds no whole step, so after 1 the physics count is 100 while the
			// render count is 3, one per call.
			Engine.ProgressUntil(1f);
			Assert.Equal(100, Engine.PhysicsFrameCount);
			Assert.Equal(3, Engine.RenderFrameCount);

			Engine.ResetStatistics();
			Assert.Equal(0, Engine.PhysicsFrameCount);
			Assert.Equal(0, Engine.RenderFrameCount);
			Assert.Equal(0, Engine.PhysicsTime);
			Assert.Equal(0, Engine.RenderTime);
			// The reset zeroes the statistics, but the steps still start from 1.0, the time
			// reached before it, so going to 1.2 takes 20 of them.
			Engine.ProgressUntil(1.2f);
			Assert.Equal(20, Engine.PhysicsFrameCount);
		}
	}
}
