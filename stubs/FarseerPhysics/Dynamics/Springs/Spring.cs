// Stand-in for FarseerGames.FarseerPhysics 2.x (not served by any registry): the spring base class.
namespace FarseerGames.FarseerPhysics.Dynamics.Springs {
	/// <summary>Base of all springs; the simulator calls Validate then Update(dt) each step.</summary>
	public abstract class Spring {
		public bool IsDisposed { get; private set; }

		public float SpringError { get; protected set; }

		public void Dispose() {
			IsDisposed = true;
		}

		public virtual void Validate() {
		}

		public virtual void Update(float dt) {
			if (IsDisposed) {
				return;
			}
		}
	}
}
