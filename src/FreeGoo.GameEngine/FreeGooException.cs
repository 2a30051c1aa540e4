using System;

namespace FreeGoo.GameEngine {

	/// <summary>
	/// An error in the game's data or use.
	/// </summary>
	public class FreeGooException : Exception {
		/// <summary>
		/// PlayLevel catches this exception and reports it with exit code 1.
		/// </summary>
		public FreeGooException(string message)
			:
			base(message) {
		}
	}
}
