/*
 * Loads a campaigns file with a headless renderer, picks one level by campaign and level index,
 * and steps the engine through that much game time. It then prints the level title, the counts of
 * objects, particles and links, and each goal's rescued count. The return value is 0 on success
 * and 1 when an I/O, index, format or game data error is caught.
 */
using System;
using System.Globalization;
using System.IO;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.HeadlessRenderer;
using FreeGoo.LevelClasses;

namespace FreeGoo.Examples.PlayLevel {

	/// <summary>
	/// Plays a level without WPF, as GameWindow does: PlayLevel [campaign] [level] [seconds] [campaigns file].
	/// </summary>
	public static class Program {
		public static int Main(string[] args) {
			// Worked out before the try block so the error message can name the file; the fourth
			// argument wins, else Campaigns/Campaigns.xml beside the executable.
			string campaignsFile = args.Length > 3 ? args[3] : Path.Combine(AppContext.BaseDirectory, "Campaigns", "Campaigns.xml");
			try {
				int campaignIndex = args.Length > 0 ? int.Parse(args[0]) : 0;
				int levelIndex = args.Length > 1 ? int.Parse(args[1]) : 0;
				// Invariant culture so "2.5" means two and a half seconds whatever the machine's
				// locale.
				float seconds = args.Length > 2 ? float.Parse(args[2], CultureInfo.InvariantCulture) : 5f;
				Engine engine = new Engine(new Vector2(1280, 1024), new HeadlessRendererFactory());
				CampaignHandler handler = new CampaignHandler(engine);
				handler.LoadFromFile(campaignsFile);
				Level level = handler.Campaigns[campaignIndex].Levels[levelIndex];
				// The setter loads at once: it clears the engine and copies the level in.
				engine.CurrentLevel = level;
				// Game time moves at 60 frames a second while physics runs in 0.01 s steps, so a
				// call runs zero or more steps: at 1/60 s (about 0.0167) one step runs, and at
				// 2/60 s (about 0.0333) the steps for 0.02 and 0.03 run.
				for (float time = 1f / 60; time <= seconds; time += 1f / 60) {
					engine.ProgressUntil(time);
				}

				Console.WriteLine("Level: {0}", level.Title);
				Console.WriteLine("Objects: {0}, Particles: {1}, Links: {2}", engine.Renderables.Count, engine.Particles.Count, engine.Links.Count);
				for (int i = 0; i < engine.Goals.Count; i++) {
					Console.WriteLine("Goal {0}: rescued {1}", i, engine.Goals[i].RescuedCount);
				}
				return 0;
			}
			catch (Exception exception) when (exception is IOException || exception is ArgumentOutOfRangeException
					|| exception is FormatException || exception is FreeGooException) {
				Console.Error.WriteLine("Cannot play {0} in {1}: {2}", string.Join(" ", args), campaignsFile, exception.Message);
				return 1;
			}
		}
	}
}
