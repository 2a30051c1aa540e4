namespace FreeGoo.GameEngine.Tasks {

	/// <summary>
	/// What a level asks of the player.
	/// </summary>
	public abstract class Task {
		/// <summary>
		/// The engine is fixed for the task's lifetime.
		/// </summary>
		protected Task(Engine engine) {
			Engine = engine;
		}

		public Engine Engine { get; private set; }

		public abstract bool Completed();
	}
}
