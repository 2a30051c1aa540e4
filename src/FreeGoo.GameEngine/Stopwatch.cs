namespace FreeGoo.GameEngine {

	/// <summary>
	/// The stopwatch the renderers and game loops use, one for every platform.
	/// </summary>
	public class Stopwatch : System.Diagnostics.Stopwatch {
	}
}
