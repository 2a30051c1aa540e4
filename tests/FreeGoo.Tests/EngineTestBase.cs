using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.HeadlessRenderer;

namespace FreeGoo.Tests {

	/// <summary>
	/// An engine as GameWindow makes it, with the headless renderer, and the time it has run to.
	/// </summary>
	public abstract class EngineTestBase {
		protected EngineTestBase() {
			Engine = new Engine(new Vector2(1280, 1024), new HeadlessRendererFactory());
		}

		protected Engine Engine { get; private set; }

		protected float Time { get; private set; }

		/// <summary>
		/// Runs the engine on for the seconds given, in frames of a sixtieth of a second as the window's timer does.
		/// </summary>
		protected void Run(float seconds) {
			float end = Time + seconds;
			while (Time < end) {
				Time += 1f / 60;
				Engine.ProgressUtil(Time);
			}
		}
	}
}
