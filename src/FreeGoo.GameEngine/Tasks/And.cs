using System.Collections.Generic;
using System.Linq;

namespace FreeGoo.GameEngine.Tasks {

	/// <summary>
	/// Completed when all its tasks are.
	/// </summary>
	public class And : Task {
		public And(Engine engine)
			:
			base(engine) {
			Tasks = new List<Task>();
		}

		public IList<Task> Tasks { get; private set; }

		public override bool Completed() {
			// All over an empty list is true, so an And without tasks counts as completed at once.
			return Tasks.All(task => task.Completed());
		}
	}
}
