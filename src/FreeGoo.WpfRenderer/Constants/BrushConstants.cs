namespace FreeGoo.WpfRenderer.Constants
{
	using System.Windows.Media;

	/// <summary>
	/// Contains constants specific to WPF (brushes)
	/// </summary>
	public static class BrushConstants
	{
		#region Static Fields

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.AliceBlue"/>
		/// </summary>
		public static Brush AliceBlue
		{
			// Every read builds a new SolidColorBrush, so no two callers ever share an instance. A
			// caller may change the Color or Opacity of the brush it got without affecting anyone
			// else, but each read also costs an allocation. Cache the result locally if it is used
			// in a loop.
			get { return new SolidColorBrush(ColorConstants.AliceBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.AntiqueWhite"/>
		/// </summary>
		public static Brush AntiqueWhite
		{
			// Same pattern as every property here. The colour value comes from ColorConstants in
			// this assembly, and the name mirrors the GameEngine constant in the cref.
			get { return new SolidColorBrush(ColorConstants.AntiqueWhite); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Aqua"/>
		/// </summary>
		public static Brush Aqua
		{
			get { return new SolidColorBrush(ColorConstants.Aqua); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Aquamarine"/>
		/// </summary>
		public static Brush Aquamarine
		{
			get { return new SolidColorBrush(ColorConstants.Aquamarine); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Azure"/>
		/// </summary>
		public static Brush Azure
		{
			get { return new SolidColorBrush(ColorConstants.Azure); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Beige"/>
		/// </summary>
		public static Brush Beige
		{
			get { return new SolidColorBrush(ColorConstants.Beige); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Bisque"/>
		/// </summary>
		public static Brush Bisque
		{
			get { return new SolidColorBrush(ColorConstants.Bisque); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Black"/>
		/// </summary>
		public static Brush Black
		{
			// Two reads are different objects, so BrushConstants.Black == BrushConstants.Black is
			// false because Brush does not overload ==. Compare the Color of the brushes instead.
			get { return new SolidColorBrush(ColorConstants.Black); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.BlanchedAlmond"/>
		/// </summary>
		public static Brush BlanchedAlmond
		{
			get { return new SolidColorBrush(ColorConstants.BlanchedAlmond); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Blue"/>
		/// </summary>
		public static Brush Blue
		{
			// The brush is created unfrozen, so it belongs to the thread that read the property.
			// Another thread must not use it unless the caller freezes it first.
			get { return new SolidColorBrush(ColorConstants.Blue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.BlueViolet"/>
		/// </summary>
		public static Brush BlueViolet
		{
			get { return new SolidColorBrush(ColorConstants.BlueViolet); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Brown"/>
		/// </summary>
		public static Brush Brown
		{
			get { return new SolidColorBrush(ColorConstants.Brown); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.BurlyWood"/>
		/// </summary>
		public static Brush BurlyWood
		{
			get { return new SolidColorBrush(ColorConstants.BurlyWood); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.CadetBlue"/>
		/// </summary>
		public static Brush CadetBlue
		{
			get { return new SolidColorBrush(ColorConstants.CadetBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Chartreuse"/>
		/// </summary>
		public static Brush Chartreuse
		{
			get { return new SolidColorBrush(ColorConstants.Chartreuse); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Chocolate"/>
		/// </summary>
		public static Brush Chocolate
		{
			get { return new SolidColorBrush(ColorConstants.Chocolate); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Coral"/>
		/// </summary>
		public static Brush Coral
		{
			get { return new SolidColorBrush(ColorConstants.Coral); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.CornflowerBlue"/>
		/// </summary>
		public static Brush CornflowerBlue
		{
			get { return new SolidColorBrush(ColorConstants.CornflowerBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Cornsilk"/>
		/// </summary>
		public static Brush Cornsilk
		{
			get { return new SolidColorBrush(ColorConstants.Cornsilk); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Crimson"/>
		/// </summary>
		public static Brush Crimson
		{
			get { return new SolidColorBrush(ColorConstants.Crimson); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Cyan"/>
		/// </summary>
		public static Brush Cyan
		{
			get { return new SolidColorBrush(ColorConstants.Cyan); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkBlue"/>
		/// </summary>
		public static Brush DarkBlue
		{
			get { return new SolidColorBrush(ColorConstants.DarkBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkCyan"/>
		/// </summary>
		public static Brush DarkCyan
		{
			get { return new SolidColorBrush(ColorConstants.DarkCyan); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkGoldenrod"/>
		/// </summary>
		public static Brush DarkGoldenrod
		{
			get { return new SolidColorBrush(ColorConstants.DarkGoldenrod); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkGray"/>
		/// </summary>
		public static Brush DarkGray
		{
			get { return new SolidColorBrush(ColorConstants.DarkGray); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkGreen"/>
		/// </summary>
		public static Brush DarkGreen
		{
			get { return new SolidColorBrush(ColorConstants.DarkGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkKhaki"/>
		/// </summary>
		public static Brush DarkKhaki
		{
			get { return new SolidColorBrush(ColorConstants.DarkKhaki); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkMagenta"/>
		/// </summary>
		public static Brush DarkMagenta
		{
			get { return new SolidColorBrush(ColorConstants.DarkMagenta); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkOliveGreen"/>
		/// </summary>
		public static Brush DarkOliveGreen
		{
			get { return new SolidColorBrush(ColorConstants.DarkOliveGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkOrange"/>
		/// </summary>
		public static Brush DarkOrange
		{
			get { return new SolidColorBrush(ColorConstants.DarkOrange); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkOrchid"/>
		/// </summary>
		public static Brush DarkOrchid
		{
			get { return new SolidColorBrush(ColorConstants.DarkOrchid); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkRed"/>
		/// </summary>
		public static Brush DarkRed
		{
			get { return new SolidColorBrush(ColorConstants.DarkRed); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkSalmon"/>
		/// </summary>
		public static Brush DarkSalmon
		{
			get { return new SolidColorBrush(ColorConstants.DarkSalmon); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkSeaGreen"/>
		/// </summary>
		public static Brush DarkSeaGreen
		{
			get { return new SolidColorBrush(ColorConstants.DarkSeaGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkSlateBlue"/>
		/// </summary>
		public static Brush DarkSlateBlue
		{
			get { return new SolidColorBrush(ColorConstants.DarkSlateBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkSlateGray"/>
		/// </summary>
		public static Brush DarkSlateGray
		{
			get { return new SolidColorBrush(ColorConstants.DarkSlateGray); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkTurquoise"/>
		/// </summary>
		public static Brush DarkTurquoise
		{
			get { return new SolidColorBrush(ColorConstants.DarkTurquoise); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DarkViolet"/>
		/// </summary>
		public static Brush DarkViolet
		{
			get { return new SolidColorBrush(ColorConstants.DarkViolet); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DeepPink"/>
		/// </summary>
		public static Brush DeepPink
		{
			get { return new SolidColorBrush(ColorConstants.DeepPink); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DeepSkyBlue"/>
		/// </summary>
		public static Brush DeepSkyBlue
		{
			get { return new SolidColorBrush(ColorConstants.DeepSkyBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DimGray"/>
		/// </summary>
		public static Brush DimGray
		{
			get { return new SolidColorBrush(ColorConstants.DimGray); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.DodgerBlue"/>
		/// </summary>
		public static Brush DodgerBlue
		{
			get { return new SolidColorBrush(ColorConstants.DodgerBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Firebrick"/>
		/// </summary>
		public static Brush Firebrick
		{
			get { return new SolidColorBrush(ColorConstants.Firebrick); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.FloralWhite"/>
		/// </summary>
		public static Brush FloralWhite
		{
			get { return new SolidColorBrush(ColorConstants.FloralWhite); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.ForestGreen"/>
		/// </summary>
		public static Brush ForestGreen
		{
			get { return new SolidColorBrush(ColorConstants.ForestGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Fuchsia"/>
		/// </summary>
		public static Brush Fuchsia
		{
			get { return new SolidColorBrush(ColorConstants.Fuchsia); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Gainsboro"/>
		/// </summary>
		public static Brush Gainsboro
		{
			get { return new SolidColorBrush(ColorConstants.Gainsboro); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.GhostWhite"/>
		/// </summary>
		public static Brush GhostWhite
		{
			get { return new SolidColorBrush(ColorConstants.GhostWhite); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Gold"/>
		/// </summary>
		public static Brush Gold
		{
			get { return new SolidColorBrush(ColorConstants.Gold); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Goldenrod"/>
		/// </summary>
		public static Brush Goldenrod
		{
			get { return new SolidColorBrush(ColorConstants.Goldenrod); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Gray"/>
		/// </summary>
		public static Brush Gray
		{
			// A new property needs a ColorConstants member of the same name, or this file stops
			// compiling.
			get { return new SolidColorBrush(ColorConstants.Gray); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Green"/>
		/// </summary>
		public static Brush Green
		{
			get { return new SolidColorBrush(ColorConstants.Green); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.GreenYellow"/>
		/// </summary>
		public static Brush GreenYellow
		{
			get { return new SolidColorBrush(ColorConstants.GreenYellow); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Honeydew"/>
		/// </summary>
		public static Brush Honeydew
		{
			get { return new SolidColorBrush(ColorConstants.Honeydew); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.HotPink"/>
		/// </summary>
		public static Brush HotPink
		{
			get { return new SolidColorBrush(ColorConstants.HotPink); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.IndianRed"/>
		/// </summary>
		public static Brush IndianRed
		{
			get { return new SolidColorBrush(ColorConstants.IndianRed); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Indigo"/>
		/// </summary>
		public static Brush Indigo
		{
			get { return new SolidColorBrush(ColorConstants.Indigo); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Ivory"/>
		/// </summary>
		public static Brush Ivory
		{
			get { return new SolidColorBrush(ColorConstants.Ivory); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Khaki"/>
		/// </summary>
		public static Brush Khaki
		{
			get { return new SolidColorBrush(ColorConstants.Khaki); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Lavender"/>
		/// </summary>
		public static Brush Lavender
		{
			get { return new SolidColorBrush(ColorConstants.Lavender); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LavenderBlush"/>
		/// </summary>
		public static Brush LavenderBlush
		{
			get { return new SolidColorBrush(ColorConstants.LavenderBlush); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LawnGreen"/>
		/// </summary>
		public static Brush LawnGreen
		{
			get { return new SolidColorBrush(ColorConstants.LawnGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LemonChiffon"/>
		/// </summary>
		public static Brush LemonChiffon
		{
			get { return new SolidColorBrush(ColorConstants.LemonChiffon); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightBlue"/>
		/// </summary>
		public static Brush LightBlue
		{
			get { return new SolidColorBrush(ColorConstants.LightBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightCoral"/>
		/// </summary>
		public static Brush LightCoral
		{
			get { return new SolidColorBrush(ColorConstants.LightCoral); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightCyan"/>
		/// </summary>
		public static Brush LightCyan
		{
			get { return new SolidColorBrush(ColorConstants.LightCyan); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightGoldenrodYellow"/>
		/// </summary>
		public static Brush LightGoldenrodYellow
		{
			get { return new SolidColorBrush(ColorConstants.LightGoldenrodYellow); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightGreen"/>
		/// </summary>
		public static Brush LightGreen
		{
			get { return new SolidColorBrush(ColorConstants.LightGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightGray"/>
		/// </summary>
		public static Brush LightGray
		{
			get { return new SolidColorBrush(ColorConstants.LightGray); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightPink"/>
		/// </summary>
		public static Brush LightPink
		{
			get { return new SolidColorBrush(ColorConstants.LightPink); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightSalmon"/>
		/// </summary>
		public static Brush LightSalmon
		{
			get { return new SolidColorBrush(ColorConstants.LightSalmon); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightSeaGreen"/>
		/// </summary>
		public static Brush LightSeaGreen
		{
			get { return new SolidColorBrush(ColorConstants.LightSeaGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightSkyBlue"/>
		/// </summary>
		public static Brush LightSkyBlue
		{
			get { return new SolidColorBrush(ColorConstants.LightSkyBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightSlateGray"/>
		/// </summary>
		public static Brush LightSlateGray
		{
			get { return new SolidColorBrush(ColorConstants.LightSlateGray); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightSteelBlue"/>
		/// </summary>
		public static Brush LightSteelBlue
		{
			get { return new SolidColorBrush(ColorConstants.LightSteelBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LightYellow"/>
		/// </summary>
		public static Brush LightYellow
		{
			get { return new SolidColorBrush(ColorConstants.LightYellow); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Lime"/>
		/// </summary>
		public static Brush Lime
		{
			get { return new SolidColorBrush(ColorConstants.Lime); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.LimeGreen"/>
		/// </summary>
		public static Brush LimeGreen
		{
			get { return new SolidColorBrush(ColorConstants.LimeGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Linen"/>
		/// </summary>
		public static Brush Linen
		{
			get { return new SolidColorBrush(ColorConstants.Linen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Magenta"/>
		/// </summary>
		public static Brush Magenta
		{
			get { return new SolidColorBrush(ColorConstants.Magenta); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Maroon"/>
		/// </summary>
		public static Brush Maroon
		{
			get { return new SolidColorBrush(ColorConstants.Maroon); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MediumAquamarine"/>
		/// </summary>
		public static Brush MediumAquamarine
		{
			get { return new SolidColorBrush(ColorConstants.MediumAquamarine); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MediumBlue"/>
		/// </summary>
		public static Brush MediumBlue
		{
			get { return new SolidColorBrush(ColorConstants.MediumBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MediumOrchid"/>
		/// </summary>
		public static Brush MediumOrchid
		{
			get { return new SolidColorBrush(ColorConstants.MediumOrchid); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MediumPurple"/>
		/// </summary>
		public static Brush MediumPurple
		{
			get { return new SolidColorBrush(ColorConstants.MediumPurple); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MediumSeaGreen"/>
		/// </summary>
		public static Brush MediumSeaGreen
		{
			get { return new SolidColorBrush(ColorConstants.MediumSeaGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MediumSlateBlue"/>
		/// </summary>
		public static Brush MediumSlateBlue
		{
			get { return new SolidColorBrush(ColorConstants.MediumSlateBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MediumSpringGreen"/>
		/// </summary>
		public static Brush MediumSpringGreen
		{
			get { return new SolidColorBrush(ColorConstants.MediumSpringGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MediumTurquoise"/>
		/// </summary>
		public static Brush MediumTurquoise
		{
			get { return new SolidColorBrush(ColorConstants.MediumTurquoise); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MediumVioletRed"/>
		/// </summary>
		public static Brush MediumVioletRed
		{
			get { return new SolidColorBrush(ColorConstants.MediumVioletRed); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MidnightBlue"/>
		/// </summary>
		public static Brush MidnightBlue
		{
			get { return new SolidColorBrush(ColorConstants.MidnightBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MintCream"/>
		/// </summary>
		public static Brush MintCream
		{
			get { return new SolidColorBrush(ColorConstants.MintCream); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.MistyRose"/>
		/// </summary>
		public static Brush MistyRose
		{
			get { return new SolidColorBrush(ColorConstants.MistyRose); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Moccasin"/>
		/// </summary>
		public static Brush Moccasin
		{
			get { return new SolidColorBrush(ColorConstants.Moccasin); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.NavajoWhite"/>
		/// </summary>
		public static Brush NavajoWhite
		{
			get { return new SolidColorBrush(ColorConstants.NavajoWhite); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Navy"/>
		/// </summary>
		public static Brush Navy
		{
			get { return new SolidColorBrush(ColorConstants.Navy); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.OldLace"/>
		/// </summary>
		public static Brush OldLace
		{
			get { return new SolidColorBrush(ColorConstants.OldLace); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Olive"/>
		/// </summary>
		public static Brush Olive
		{
			get { return new SolidColorBrush(ColorConstants.Olive); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.OliveDrab"/>
		/// </summary>
		public static Brush OliveDrab
		{
			get { return new SolidColorBrush(ColorConstants.OliveDrab); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Orange"/>
		/// </summary>
		public static Brush Orange
		{
			get { return new SolidColorBrush(ColorConstants.Orange); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.OrangeRed"/>
		/// </summary>
		public static Brush OrangeRed
		{
			get { return new SolidColorBrush(ColorConstants.OrangeRed); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Orchid"/>
		/// </summary>
		public static Brush Orchid
		{
			get { return new SolidColorBrush(ColorConstants.Orchid); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.PaleGoldenrod"/>
		/// </summary>
		public static Brush PaleGoldenrod
		{
			get { return new SolidColorBrush(ColorConstants.PaleGoldenrod); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.PaleGreen"/>
		/// </summary>
		public static Brush PaleGreen
		{
			get { return new SolidColorBrush(ColorConstants.PaleGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.PaleTurquoise"/>
		/// </summary>
		public static Brush PaleTurquoise
		{
			get { return new SolidColorBrush(ColorConstants.PaleTurquoise); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.PaleVioletRed"/>
		/// </summary>
		public static Brush PaleVioletRed
		{
			get { return new SolidColorBrush(ColorConstants.PaleVioletRed); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.PapayaWhip"/>
		/// </summary>
		public static Brush PapayaWhip
		{
			get { return new SolidColorBrush(ColorConstants.PapayaWhip); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.PeachPuff"/>
		/// </summary>
		public static Brush PeachPuff
		{
			get { return new SolidColorBrush(ColorConstants.PeachPuff); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Peru"/>
		/// </summary>
		public static Brush Peru
		{
			get { return new SolidColorBrush(ColorConstants.Peru); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Pink"/>
		/// </summary>
		public static Brush Pink
		{
			get { return new SolidColorBrush(ColorConstants.Pink); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Plum"/>
		/// </summary>
		public static Brush Plum
		{
			get { return new SolidColorBrush(ColorConstants.Plum); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.PowderBlue"/>
		/// </summary>
		public static Brush PowderBlue
		{
			get { return new SolidColorBrush(ColorConstants.PowderBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Purple"/>
		/// </summary>
		public static Brush Purple
		{
			get { return new SolidColorBrush(ColorConstants.Purple); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Red"/>
		/// </summary>
		public static Brush Red
		{
			// Changing this brush's Color after reading it only alters the copy the caller holds.
			// The next read still starts from ColorConstants.Red.
			get { return new SolidColorBrush(ColorConstants.Red); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.RosyBrown"/>
		/// </summary>
		public static Brush RosyBrown
		{
			get { return new SolidColorBrush(ColorConstants.RosyBrown); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.RoyalBlue"/>
		/// </summary>
		public static Brush RoyalBlue
		{
			get { return new SolidColorBrush(ColorConstants.RoyalBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.SaddleBrown"/>
		/// </summary>
		public static Brush SaddleBrown
		{
			get { return new SolidColorBrush(ColorConstants.SaddleBrown); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Salmon"/>
		/// </summary>
		public static Brush Salmon
		{
			get { return new SolidColorBrush(ColorConstants.Salmon); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.SandyBrown"/>
		/// </summary>
		public static Brush SandyBrown
		{
			get { return new SolidColorBrush(ColorConstants.SandyBrown); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.SeaGreen"/>
		/// </summary>
		public static Brush SeaGreen
		{
			get { return new SolidColorBrush(ColorConstants.SeaGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.SeaShell"/>
		/// </summary>
		public static Brush SeaShell
		{
			get { return new SolidColorBrush(ColorConstants.SeaShell); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Sienna"/>
		/// </summary>
		public static Brush Sienna
		{
			get { return new SolidColorBrush(ColorConstants.Sienna); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Silver"/>
		/// </summary>
		public static Brush Silver
		{
			get { return new SolidColorBrush(ColorConstants.Silver); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.SkyBlue"/>
		/// </summary>
		public static Brush SkyBlue
		{
			get { return new SolidColorBrush(ColorConstants.SkyBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.SlateBlue"/>
		/// </summary>
		public static Brush SlateBlue
		{
			get { return new SolidColorBrush(ColorConstants.SlateBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.SlateGray"/>
		/// </summary>
		public static Brush SlateGray
		{
			get { return new SolidColorBrush(ColorConstants.SlateGray); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Snow"/>
		/// </summary>
		public static Brush Snow
		{
			get { return new SolidColorBrush(ColorConstants.Snow); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.SpringGreen"/>
		/// </summary>
		public static Brush SpringGreen
		{
			get { return new SolidColorBrush(ColorConstants.SpringGreen); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.SteelBlue"/>
		/// </summary>
		public static Brush SteelBlue
		{
			get { return new SolidColorBrush(ColorConstants.SteelBlue); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Tan"/>
		/// </summary>
		public static Brush Tan
		{
			get { return new SolidColorBrush(ColorConstants.Tan); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Teal"/>
		/// </summary>
		public static Brush Teal
		{
			get { return new SolidColorBrush(ColorConstants.Teal); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Thistle"/>
		/// </summary>
		public static Brush Thistle
		{
			get { return new SolidColorBrush(ColorConstants.Thistle); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Tomato"/>
		/// </summary>
		public static Brush Tomato
		{
			get { return new SolidColorBrush(ColorConstants.Tomato); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Transparent"/>
		/// </summary>
		public static Brush Transparent
		{
			// The transparency comes entirely from ColorConstants.Transparent. This getter adds no
			// opacity of its own.
			get { return new SolidColorBrush(ColorConstants.Transparent); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Turquoise"/>
		/// </summary>
		public static Brush Turquoise
		{
			get { return new SolidColorBrush(ColorConstants.Turquoise); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Violet"/>
		/// </summary>
		public static Brush Violet
		{
			get { return new SolidColorBrush(ColorConstants.Violet); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Wheat"/>
		/// </summary>
		public static Brush Wheat
		{
			get { return new SolidColorBrush(ColorConstants.Wheat); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.White"/>
		/// </summary>
		public static Brush White
		{
			// Like every getter here, this one has no setter and no backing field. Nothing stored
			// in the class can be replaced at run time.
			get { return new SolidColorBrush(ColorConstants.White); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.WhiteSmoke"/>
		/// </summary>
		public static Brush WhiteSmoke
		{
			get { return new SolidColorBrush(ColorConstants.WhiteSmoke); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.Yellow"/>
		/// </summary>
		public static Brush Yellow
		{
			get { return new SolidColorBrush(ColorConstants.Yellow); }
		}

		/// <summary>
		/// <see cref="GameEngine.Constants.BrushConstants.YellowGreen"/>
		/// </summary>
		public static Brush YellowGreen
		{
			// All members of this class are get-only properties rather than static readonly
			// fields, which is why a new object is created per access.
			get { return new SolidColorBrush(ColorConstants.YellowGreen); }
		}

		#endregion
	}
}
