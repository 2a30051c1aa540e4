extern alias Silverlight;

using System.Linq;
using System.Xml.Linq;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables.Particles.Keys;
using FreeGoo.HeadlessRenderer;
using FreeGoo.LevelClasses;
using Xunit;
using SilverlightCampaignHandler = Silverlight::FreeGoo.LevelClasses.CampaignHandler;

namespace FreeGoo.Tests {

	// The Silverlight copy of the level classes (003) against the desktop copy (002).
	public class SilverlightLevelTests : EngineTestBase {
		[Fact]
		public void SilverlightCopyBuildsEachDemoLevelAsTheDesktopCopyDoes() {
			Engine silverlightEngine = new Engine(new Vector2(1280, 1024), new HeadlessRendererFactory());
			SilverlightCampaignHandler silverlight = new SilverlightCampaignHandler(silverlightEngine);
			silverlight.LoadFromFile(LevelTests.DemoFile);
			CampaignHandler desktop = new CampaignHandler(Engine);
			desktop.LoadFromFile(LevelTests.DemoFile);

			for (int i = 0; i < 3; i++) {
				Level level = desktop.Campaigns[0].Levels[i];
				// The Silverlight copy runs no scripts: compare with the desktop level without them.
				level.Root.Elements("Scripts").Remove();
				Engine.CurrentLevel = level;
				silverlightEngine.CurrentLevel = silverlight.Campaigns[0].Levels[i];

				Assert.Equal(Describe(Engine), Describe(silverlightEngine));
			}
		}

		// Each renderable's type, the position of the named ones, each key's direction; then the task.
		private static string[] Describe(Engine engine) {
			return engine.Renderables
				.Select(renderable => renderable.GetType().Name
					+ (renderable.Identifier == null ? "" : " " + renderable.Identifier + " at " + renderable.Position)
					+ (renderable is KeyedMotorKey ? " " + ((KeyedMotorKey)renderable).Direction : ""))
				.OrderBy(line => line, System.StringComparer.Ordinal)
				.Concat(new[] { "Task " + (engine.Task == null ? "none" : engine.Task.GetType().Name) })
				.ToArray();
		}
	}
}
