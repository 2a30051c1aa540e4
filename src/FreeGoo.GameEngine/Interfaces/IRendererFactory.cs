using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.GameEngine.Interfaces {

	/// <summary>
	/// Creates the renderers of an engine's renderables.
	/// </summary>
	public interface IRendererFactory {
		/// <summary>
		/// The engine sets itself here in its constructor.
		/// </summary>
		Engine Engine { get; set; }

		void SetRenderer(Renderable renderable);

		void UpdateRenderer(Renderable renderable, GraphicsArgument graphicsArgument);

		/// <summary>
		/// BeforeUpdate and AfterUpdate are called once per ProgressUntil, around every
		/// renderable's UpdateGraphics.
		/// </summary>
		void BeforeUpdate();

		void AfterUpdate();

		/// <summary>
		/// Called after the engine is cleared and before the level is copied in.
		/// </summary>
		void DoBeforeCopyLevelToEngine();

		void DoAfterCopyLevelToEngine();
	}
}
