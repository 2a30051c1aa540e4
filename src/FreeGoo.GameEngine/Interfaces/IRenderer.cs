namespace FreeGoo.GameEngine.Interfaces {

	/// <summary>
	/// Draws one renderable.
	/// </summary>
	public interface IRenderer {
		void Update();

		void Delete();

		/// <summary>
		/// BodyRenderable calls this when IsDeadly changes, so the drawing can follow.
		/// </summary>
		void StateChanged();
	}
}
