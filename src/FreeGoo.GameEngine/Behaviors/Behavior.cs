using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.GameEngine.Behaviors {

	/// <summary>
	/// Something a renderable does once each physics step; it joins its renderable when it is made.
	/// </summary>
	public abstract class Behavior {
		/// <summary>
		/// Creating a behavior is enough to attach it, since the constructor registers it with the
		/// renderable; the renderable must not be null.
		/// </summary>
		protected Behavior(Renderable renderable) {
			Renderable = renderable;
			renderable.AddBehavior(this);
		}

		public Renderable Renderable { get; private set; }

		public virtual void UpdatePhysics() {
		}
	}
}
