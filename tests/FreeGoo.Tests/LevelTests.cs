/*
 * Loads levels through the level classes and checks what they build in the engine. PlayDemo
 * reloads the demo campaigns file through a new CampaignHandler and sets Engine.CurrentLevel,
 * which builds the level; PlayLevel first writes a small level file into a per-test temporary
 * folder. Assertions then read the engine's lists, parts found by identifier, and the task.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.BodyHookOwners;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles;
using FreeGoo.GameEngine.Renderables.Particles.Keys;
using FreeGoo.GameEngine.Renderables.Particles.States;
using FreeGoo.GameEngine.Tasks;
using FreeGoo.LevelClasses;
using Xunit;

namespace FreeGoo.Tests {

	// The level classes (002) as the program joins them: CampaignHandler, Campaign, Level, Engine.
	public class LevelTests : EngineTestBase, IDisposable {
		/// <summary>
		/// Shared with SilverlightLevelTests, which compares its copy of the level classes against
		/// the same demo.
		/// </summary>
		public static readonly string DemoFile = Path.Combine(AppContext.BaseDirectory, "Campaigns", "Campaigns.xml");

		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own Guid-named folder,
		/// removed again in Dispose.
		/// </summary>
		private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FreeGooLevelTests-" + Guid.NewGuid().ToString("N"))).FullName;

		public void Dispose() {
			Directory.Delete(_folder, true);
		}

		[Fact]
		public void LoadingTheDemoListsItsCampaignsAndLevelsByTitle() {
			CampaignHandler handler = new CampaignHandler(Engine);
			// Loading twice must still give one campaign, so a second load of the same file must
			// not add a duplicate.
			handler.LoadFromFile(DemoFile);
			handler.LoadFromFile(DemoFile);

			Assert.Equal(new[] { "Demo" }, handler.Campaigns.Select(campaign => campaign.Title));
			Assert.Equal(new[] { "First Tower", "Up to the Ledge", "Motors and Keys" }, handler.Campaigns[0].Levels.Select(level => level.Title));
		}

		[Fact]
		public void EachDemoLevelBuildsWhatItsPartsName() {
			// Renderables, particles, links, goals: motors bring their body hooks (and keyhole), Level3's script two balls.
			int[][] counts = { new[] { 14, 10, 2, 1 }, new[] { 20, 12, 3, 1 }, new[] { 24, 7, 0, 1 } };
			// Each entry is an identifier and the type name the part with that identifier must
			// build, split at the space.
			string[][] named = {
				new[] { "Ground BodyRenderable", "HookLeft FixedHook", "TowerTop Simple" },
				new[] { "Ledge BodyRenderable", "StrongHigh Strong", "Boulder BodyRenderable" },
				new[] { "Motor Motor", "KeyedMotor KeyedMotor", "KeyReverse KeyedMotorKey" }
			};
			// The three levels play on the same engine in turn and the counts are exact, so each
			// level must replace the one before rather than add to it.
			for (int i = 0; i < 3; i++) {
				PlayDemo(i);
				Assert.Equal(counts[i], Counts());
				Assert.Equal(named[i], named[i].Select(pair => pair.Split(' ')[0] + " " + Engine.GetRenderableById(pair.Split(' ')[0]).GetType().Name));
			}
		}

		[Fact]
		public void TheLevelScriptRunsAtLoad() {
			PlayDemo(2);

			// The two balls must come in this order and at exactly the positions the script gives.
			Assert.Equal(new[] { new Vector2(300, 200), new Vector2(500, 200) }, Engine.Particles.OfType<Simple>().Select(particle => particle.Position));
		}

		[Fact]
		public void TheTaskPartSetsTheEngineTask() {
			// Level1 has no task part, so playing it after Level2 must clear the task to null; the
			// last case checks that a comment ahead of the task element is skipped.
			PlayDemo(2);
			Assert.IsType<NeverCompleted>(Engine.Task);
			PlayDemo(1);
			Assert.IsType<And>(Engine.Task);
			PlayDemo(0);
			Assert.Null(Engine.Task);
			PlayLevel("", "<LevelTask><!-- the task --><TaskNeverCompleted /></LevelTask>");
			Assert.IsType<NeverCompleted>(Engine.Task);
		}

		[Fact]
		public void DecimalsReadTheSameWhereTheCultureUsesACommaAsDecimalSeparator() {
			// The cloned culture reads a dot as a group separator, so culture-bound parsing of 1.5
			// would give 15; the finally puts the thread's culture back for the tests after it.
			CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			culture.NumberFormat.NumberDecimalSeparator = ",";
			culture.NumberFormat.NumberGroupSeparator = ".";
			CultureInfo current = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = culture;
			try {
				Assert.Equal(1.5, new XAttribute("Value", "1.5").ToDouble());
			}
			finally {
				CultureInfo.CurrentCulture = current;
			}
		}

		[Fact]
		public void LoadLevelGivesTheLevelBackAsItWasBuilt() {
			for (int i = 0; i < 3; i++) {
				PlayDemo(i);
				int[] built = Counts();
				// Deleting three particles and running half a second changes the counts; LoadLevel
				// must then rebuild the same counts from the current level.
				Engine.Particles.Take(3).ToList().ForEach(particle => particle.Delete());
				Run(0.5f);
				Assert.NotEqual(built, Counts());

				Engine.LoadLevel();

				Assert.Equal(built, Counts());
			}
		}

		[Fact]
		public void LevelFileChangedOnDiskOnceTheFileIsWritten() {
			Level level = WriteLevel("");
			Assert.False(level.LevelFileChangedOnDisk);

			// Moving the file's write time 5 seconds past the time the level recorded must count
			// as a change.
			File.SetLastWriteTime(level.FileName, level.FileTime.AddSeconds(5));

			Assert.True(level.LevelFileChangedOnDisk);
		}

		[Theory]
		[InlineData("<Hexagon Position=\"0,0\" />", "", "Hexagon")]
		[InlineData("<Circle Position=\"0,0\"><Behaviors><Wobbler /></Behaviors></Circle>", "", "Wobbler")]
		[InlineData("", "<LevelTask><TaskOr /></LevelTask>", "TaskOr")]
		public void AnUnknownNameThrowsFreeGooExceptionNamingIt(string parts, string more, string name) {
			// Each case puts one name where the level classes must reject it (a part, a behavior,
			// a task), and the message must contain that name.
			FreeGooException exception = Assert.Throws<FreeGooException>(() => PlayLevel(parts, more));

			Assert.Contains(name, exception.Message);
		}

		[Fact]
		public void OffsetFramesAddTheirOffsetsToTheirPartsOnly() {
			PlayLevel(
				"<OffsetFrame Offset=\"100,10\"><SimpleParticle Identifier=\"Framed\" Position=\"1,2\" />"
				+ "<OffsetFrame Offset=\"20,30\"><SimpleParticle Identifier=\"Nested\" Position=\"1,2\" /></OffsetFrame></OffsetFrame>"
				+ "<SimpleParticle Identifier=\"After\" Position=\"1,2\" />");

			// Offsets add through nesting: Framed is (100+1, 10+2) = (101, 12), Nested is
			// (100+20+1, 10+30+2) = (121, 42), and After, outside the frames, keeps (1, 2).
			Assert.Equal(new[] { new Vector2(101, 12), new Vector2(121, 42), new Vector2(1, 2) },
				new[] { "Framed", "Nested", "After" }.Select(id => Engine.GetRenderableById(id).Position));
		}

		[Fact]
		public void FactoryPlacesCountPartsInsideItsArea() {
			PlayDemo(0);

			// Level1: Position 480,400, Size 200,80, Count 4; its MultiLinkParticle has Count 2.
			Particle[] made = Engine.Particles.Where(particle => particle.Identifier == null && !particle.IsSleeping).ToArray();
			Assert.Equal(new[] { 4, 2 }, new[] { made.OfType<Simple>().Count(), made.OfType<MultiLink>().Count() });
			// Inside the area means within half its size of its center: 100 across and 40 up or
			// down.
			Assert.All(made, particle => Assert.True(Math.Abs(particle.Position.X - 480) <= 100 && Math.Abs(particle.Position.Y - 400) <= 40, "outside: " + particle.Position));
		}

		[Fact]
		public void LinkPartAppliesItsBreakpointAndTargetDistance() {
			PlayLevel(
				"<FixedHookParticle Identifier=\"A\" Position=\"0,0\" /><FixedHookParticle Identifier=\"B\" Position=\"60,80\" />"
				+ "<FixedHookParticle Identifier=\"C\" Position=\"0,50\" />"
				+ "<Link LinkFromId=\"A\" LinkToId=\"B\" BreakpointRelative=\"40\" TargetDistance=\"80\" />"
				+ "<Link LinkFromId=\"A\" LinkToId=\"C\" Breakpoint=\"20\" TargetDistanceRelative=\"90\" />");
			Link toB = Engine.Links.Single(link => link.Second == Engine.GetRenderableById("B"));
			Link toC = Engine.Links.Single(link => link.Second == Engine.GetRenderableById("C"));

			// The relative breakpoint is taken of the distance the link was built with (100), not of the new target.
			Assert.Equal(new[] { 40.0, 80, 80 }, Rounded(toB.Joint.Breakpoint, toB.TargetDistance, toB.WantedTargetDistance));
			// C is 50 from A, so TargetDistanceRelative 90 gives 0.9 × 50 = 45, while the absolute
			// Breakpoint stays 20; B's TargetDistance 80 is taken as given.
			Assert.Equal(new[] { 20.0, 45, 45 }, Rounded(toC.Joint.Breakpoint, toC.TargetDistance, toC.WantedTargetDistance));
		}

		[Fact]
		public void BodyAndParticlePartsApplyTheirOptionsOrTheirDefaults() {
			PlayLevel(
				"<Rectangle Identifier=\"Set\" Position=\"0,0\" Size=\"10,20\" Rotation=\"90\" Density=\"200\" IsStatic=\"true\" IsDeadly=\"true\""
				+ " FrictionCoefficient=\"0.5\" RestitutionCoefficient=\"0.1\" CollisionEnabled=\"false\" />"
				+ "<Circle Identifier=\"Plain\" Position=\"100,100\" Radius=\"5\" />"
				+ "<KeyedMotorKeyParticle Identifier=\"SetKey\" Position=\"0,50\" Direction=\"Reverse\" Sleeping=\"true\" LinkableDistanceLinkBias=\"50\" />"
				+ "<KeyedMotorKeyParticle Identifier=\"PlainKey\" Position=\"20,50\" />");
			BodyRenderable set = (BodyRenderable)Engine.GetRenderableById("Set");
			BodyRenderable plain = (BodyRenderable)Engine.GetRenderableById("Plain");
			KeyedMotorKey setKey = (KeyedMotorKey)Engine.GetRenderableById("SetKey");
			KeyedMotorKey plainKey = (KeyedMotorKey)Engine.GetRenderableById("PlainKey");

			Assert.Equal(new object[] { true, true, 0.5f, 0.1f, false }, Surface(set));
			// Rotation 90 is read as degrees and becomes π/2.
			Assert.Equal(Rounded((float)Math.PI / 2, 400), Rounded(set.Rotation, set.Body.Mass));
			Assert.Equal(new object[] { false, false, 1f, 0.2f, true }, Surface(plain));
			// With no Density given, the circle's mass is 25π, the same as its area π × 5².
			Assert.Equal(Rounded(0, (float)Math.PI * 25), Rounded(plain.Rotation, plain.Body.Mass));
			// LinkableDistanceLinkBias 50 becomes 0.5 and Sleeping true gives the Sleeping state;
			// left unset, a key turns Forward, starts Free and has bias 0.
			Assert.Equal(new object[] { KeyedMotor.Direction.Reverse, typeof(Sleeping), 0.5f }, new object[] { setKey.Direction, setKey.State.GetType(), setKey.LinkableDistanceLinkBias });
			Assert.Equal(new object[] { KeyedMotor.Direction.Forward, typeof(Free), 0f }, new object[] { plainKey.Direction, plainKey.State.GetType(), plainKey.LinkableDistanceLinkBias });
		}

		[Fact]
		public void MotorTurnsAndKeyedMotorTurnsOnlyWithItsKeyInItsDirection() {
			PlayDemo(2);
			Motor motor = (Motor)Engine.GetRenderableById("Motor");
			KeyedMotor keyed = (KeyedMotor)Engine.GetRenderableById("KeyedMotor");
			Run(0.5f);

			Assert.Equal(new[] { 6, 4 }, new[] { motor.BodyHooks.Count, keyed.BodyHooks.Count });
			Assert.All(motor.BodyHooks, hook => Assert.Equal(40, Vector2.Distance(hook.Position, motor.Position), 2));
			// The expected angle is 3 radians a second times the simulated time, counted as
			// physics frames times step rather than the 0.5 asked of Run.
			Assert.Equal(3 * Engine.PhysicsFrameCount * Engine.PhysicsTimeStep, motor.Rotation, 2);
			Assert.Equal(0f, keyed.Rotation);

			((Particle)Engine.GetRenderableById("KeyReverse")).CreateLinkTo(keyed.Keyhole);
			Run(0.5f);

			Assert.True(keyed.Rotation < -1, "the reverse key turns the keyed motor backward at 3 per second: " + keyed.Rotation);
		}

		[Fact]
		public void BehaviorPartsGiveTheirRenderablesTheirBehaviors() {
			PlayDemo(2);
			Renderable spinner = Engine.GetRenderableById("Spinner");
			BodyRenderable motor = (BodyRenderable)Engine.GetRenderableById("Motor");

			// ResistsCollission Resists="Ground": as the simulator asks, a pair collides unless a handler of the geom says false.
			Func<string, bool> collidesWith = id => motor.Geom.OnCollision.GetInvocationList().Cast<CollisionEventHandler>()
				.All(handler => handler(motor.Geom, ((BodyRenderable)Engine.GetRenderableById(id)).Geom));
			Assert.False(collidesWith("Ground"));
			Assert.True(collidesWith("Spikes"));

			// Rotator Center="400,330" (the spinner's own position) Speed="0.5" RotationOffset="30" (degrees).
			Run(1);
			// 30 degrees is π/6 and the spin adds 0.5 times the simulated time; since the center
			// is the spinner itself, it must barely move.
			Assert.Equal(Math.PI / 6 + 0.5 * Engine.PhysicsFrameCount * Engine.PhysicsTimeStep, spinner.Rotation, 3);
			Assert.True(Vector2.Distance(new Vector2(400, 330), spinner.Position) < 0.01f);
		}

		private static double[] Rounded(params float[] values) {
			// Rounds to three decimals so float noise does not fail comparisons of arrays.
			return values.Select(value => Math.Round(value, 3)).ToArray();
		}

		private static object[] Surface(BodyRenderable body) {
			return new object[] { body.Body.IsStatic, body.IsDeadly, body.Geom.FrictionCoefficient, body.Geom.RestitutionCoefficient, body.Geom.CollisionEnabled };
		}

		private int[] Counts() {
			// The order (renderables, particles, links, goals) matches the rows of expected
			// counts.
			return new[] { Engine.Renderables.Count, Engine.Particles.Count, Engine.Links.Count, Engine.Goals.Count };
		}

		private void PlayDemo(int index) {
			// A new handler reads the file again, so each call gets levels fresh from disk.
			CampaignHandler handler = new CampaignHandler(Engine);
			handler.LoadFromFile(DemoFile);
			Engine.CurrentLevel = handler.Campaigns[0].Levels[index];
		}

		private Level WriteLevel(string parts, string more = "") {
			string fileName = Path.Combine(_folder, "Level" + Guid.NewGuid().ToString("N") + ".xml");
			// The parts go inside LevelParts and the extra text after it, where LevelTask belongs;
			// the Level gets a campaign and handler of its own.
			File.WriteAllText(fileName, "<Level Title=\"Test\" Size=\"800,600\"><Description /><LevelParts>" + parts + "</LevelParts>" + more + "</Level>");
			return new Level(new Campaign(new CampaignHandler(Engine)), fileName);
		}

		private void PlayLevel(string parts, string more = "") {
			Engine.CurrentLevel = WriteLevel(parts, more);
		}
	}
}
