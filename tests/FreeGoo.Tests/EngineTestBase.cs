using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Particles;
using FreeGoo.HeadlessRenderer;
using Xunit;

// The level classes fill their part registries lazily in static dictionaries.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FreeGoo.Tests {

	/// <summary>
	/// An engine as GameWindow makes it, with the headless renderer, and the time it has run to.
	/// </summary>
	public abstract class EngineTestBase {
		protected EngineTestBase() {
			// The world is 1280 by 1024, with Y growing downward.
			Engine = new Engine(new Vector2(1280, 1024), new HeadlessRendererFactory());
		}

		protected Engine Engine { get; private set; }

		protected float Time { get; private set; }

		/// <summary>
		/// Runs the engine on for the seconds given, in frames of a sixtieth of a second as the window's timer does.
		/// </summary>
		protected void Run(float seconds) {
			// Time carries over between calls, so a second Run goes on from where the first
			// stopped.
			float end = Time + seconds;
			// Whole frames of 1/60 s are run while Time is below the end, so the last frame can
			// pass it: Run(0.5f) gives about 30 frames, Run(0.05f) gives 3.
			while (Time < end) {
				Time += 1f / 60;
				// ProgressUntil takes an absolute time, not a step, which is why Time must only
				// grow.
				Engine.ProgressUntil(Time);
			}
		}

		/// <summary>
		/// Picks the particle up, drags it to the position and lets it go there, as the player does.
		/// </summary>
		protected void DragAndDrop(Particle particle, Vector2 position) {
			Engine.UserInputController.MouseDown(particle.Position);
			Engine.UserInputController.MouseMove(position);
			// The particle is held at the position for a second so it gets there before it is let
			// go.
			Run(1f);
			Engine.UserInputController.MouseUp(position);
			// A few frames after release let the drop take effect, for example a new link, before
			// the test looks.
			Run(0.05f);
		}

		protected BodyRenderable CreateGround() {
			// A floor across the whole width, with its top at Y 980.
			return MixedFactory.CreateFixedRectangle(Engine, new Vector2(640, 1000), new Vector2(1280, 40), 0);
		}
	}
}
