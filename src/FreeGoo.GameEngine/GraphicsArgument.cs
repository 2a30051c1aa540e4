using System;
using FarseerGames.FarseerPhysics.Mathematics;

namespace FreeGoo.GameEngine {

	/// <summary>
	/// Archives graphics arguments found in parsed game data.
	/// </summary>
	public class GraphicsArgument {
		/// <summary>
		/// The image filename.
		/// </summary>
		public String ImageName { get; set; }

		/// <summary>
		/// The rendering offset from the body's world position.
		/// </summary>
		public Vector2 Offset { get; set; }
	}
}
