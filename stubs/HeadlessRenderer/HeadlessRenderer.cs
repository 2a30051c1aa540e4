// Stand-in for the WPF renderer (FreeGoo.WpfRenderer), which does not run here: a renderer that draws nothing.
using FreeGoo.GameEngine.Interfaces;

namespace FreeGoo.HeadlessRenderer {
	public class HeadlessRenderer : IRenderer {
		public void Update() {
		}

		public void Delete() {
		}

		public void StateChanged() {
		}
	}
}
