/*
 * Runs the Silverlight copy of the level classes, loaded under the Silverlight alias beside the
 * desktop copy that shares its namespace, and compares it with the desktop copy. One test builds
 * each demo level with both and compares sorted descriptions of what each engine holds. The others
 * check file names under a folder with spaces and a task set after a comment.
 */
extern alias Silverlight;

using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables.Particles.Keys;
using FreeGoo.GameEngine.Tasks;
using FreeGoo.HeadlessRenderer;
using FreeGoo.LevelClasses;
using Xunit;
using SilverlightCampaign = Silverlight::FreeGoo.LevelClasses.Campaign;
using SilverlightCampaignHandler = Silverlight::FreeGoo.LevelClasses.CampaignHandler;
using SilverlightLevel = Silverlight::FreeGoo.LevelClasses.Level;

namespace FreeGoo.Tests {

	// The Silverlight copy of the level classes (003) against the desktop copy (002).
	public class SilverlightLevelTests : EngineTestBase {
		[Fact]
		public void SilverlightCopyBuildsEachDemoLevelAsTheDesktopCopyDoes() {
			// The Silverlight copy gets its own engine, so both builds of a level exist at once.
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

				// The descriptions, sorted and with the task last, must be equal line for line.
				Assert.Equal(Describe(Engine), Describe(silverlightEngine));
			}
		}

		[Fact]
		public void SilverlightCopyLoadsTheDemoFromAFolderWhoseNameHasASpace() {
			string folder = Path.Combine(Path.GetTempPath(), "FreeGoo Silverlight " + Guid.NewGuid().ToString("N"));
			try {
				SilverlightCampaignHandler handler = new SilverlightCampaignHandler(Engine);
				handler.LoadFromFile(CopyDemoTo(folder));

				// File names must come out as plain paths inside the spaced folder, under its Demo
				// subfolder.
				Assert.Equal(Path.Combine(folder, "Demo", "Campaign.xml"), handler.Campaigns[0].FileName);
				Assert.Equal(Path.Combine(folder, "Demo", "Level3.xml"), handler.Campaigns[0].Levels[2].FileName);
			}
			finally {
				// The finally removes the copied demo even when an assertion fails.
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void SilverlightCopySetsTheTaskThatFollowsACommentInLevelTask() {
			string fileName = Path.Combine(Path.GetTempPath(), "FreeGooSilverlightLevel-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(fileName, "<Level Title=\"Test\" Size=\"800,600\"><Description /><LevelParts />"
				+ "<LevelTask><!-- the task --><TaskNeverCompleted /></LevelTask></Level>");
			try {
				Engine.CurrentLevel = new SilverlightLevel(new SilverlightCampaign(new SilverlightCampaignHandler(Engine)), fileName);

				Assert.IsType<NeverCompleted>(Engine.Task);
			}
			finally {
				File.Delete(fileName);
			}
		}

		// Copies the demo's campaigns, levels and script into the folder; gives its campaigns file.
		private static string CopyDemoTo(string folder) {
			string demoFolder = Path.GetDirectoryName(LevelTests.DemoFile);
			foreach (string file in Directory.GetFiles(demoFolder, "*", SearchOption.AllDirectories)) {
				// Each file keeps its path relative to the demo folder; its folder is made first,
				// since File.Copy does not create folders.
				string copy = Path.Combine(folder, Path.GetRelativePath(demoFolder, file));
				Directory.CreateDirectory(Path.GetDirectoryName(copy));
				File.Copy(file, copy);
			}
			return Path.Combine(folder, "Campaigns.xml");
		}

		// Each renderable's type, the position of the named ones, each key's direction; then the task.
		private static string[] Describe(Engine engine) {
			// Lines are sorted ordinally, so the order in which each copy adds renderables does
			// not matter; only renderables with an identifier print a position.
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
