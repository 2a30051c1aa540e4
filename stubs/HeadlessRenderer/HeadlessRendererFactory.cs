// Stand-in for the WPF renderer (FreeGoo.WpfRenderer), which does not run here: a renderer factory whose renderers draw nothing, so the engine and levels run in tests and in the example.
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Interfaces;
using FreeGoo.GameEngine.Renderables;

namespace FreeGoo.HeadlessRenderer {
	public class HeadlessRendererFactory : IRendererFactory {
		public Engine Engine { get; set; }

		public void SetRenderer(Renderable renderable) {
			if (renderable.Renderer == null) {
				renderable.Renderer = new HeadlessRenderer();
			}
		}

		public void UpdateRenderer(Renderable renderable, GraphicsArgument graphicsArgument) {
			renderable.Renderer = new HeadlessRenderer();
		}

		public void BeforeUpdate() {
		}

		public void AfterUpdate() {
		}

		public void DoBeforeCopyLevelToEngine() {
		}

		public void DoAfterCopyLevelToEngine() {
		}
	}
}
