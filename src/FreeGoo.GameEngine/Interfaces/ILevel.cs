using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.GameEngine.Interfaces {

	/// <summary>
	/// A level that can be copied into an engine.
	/// </summary>
	public interface ILevel {
		Vector2 Size { get; }

		Vector2 ShowSize { get; }

		/// <summary>
		/// Engine.LoadLevel calls this after clearing the engine, between the factory's before-copy
		/// and after-copy hooks.
		/// </summary>
		void CopyToEngine(Engine engine);
	}
}
