/*
 * A task whose Completed check always returns false, so it never finishes.
 */
using FreeGoo.GameEngine.Behaviors;

namespace FreeGoo.GameEngine.Tasks {
	public class NeverCompleted : Task {
		public NeverCompleted(Engine engine)
			:
			base(engine) {
		}

		public override bool Completed() {
			return false;
		}
	}
}
