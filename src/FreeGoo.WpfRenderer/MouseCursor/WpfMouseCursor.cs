namespace FreeGoo.WpfRenderer.MouseCursor
{
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using FreeGoo.GameEngine;
	using FreeGoo.WpfRenderer.MouseCursor.WpfMouseCursorItems;

	/// <summary>
	/// Mouse cursor drawn on a panel as a trail of items following the mouse
	/// position with a delay.
	/// </summary>
	public class WpfMouseCursor
	{
		/// <summary>
		/// Stopwatch to be used
		/// </summary>
		private Stopwatch _stopwatch = new Stopwatch();

		/// <summary>
		/// When was the last redraw?
		/// </summary>
		private double _lastDraw;

		/// <summary>
		/// When was the last update?
		/// </summary>
		private double _lastUpdate;

		/// <summary>
		/// Size of the cursor
		/// </summary>
		private int _maxSize;

		/// <summary>
		/// Size of the cursor
		/// </summary>
		private int _minSize;

		/// <summary>
		/// Number of emulated physics steps in cursor path
		/// </summary>
		private int _pathSteps;

		/// <summary>
		/// Where are we gonna draw?
		/// </summary>
		private Panel _renderTarget;

		/// <summary>
		/// Items that are to be drawn
		/// </summary>
		private readonly IList<WpfMouseCursorItem> _items = new List<WpfMouseCursorItem>();

		/// <summary>
		/// Initializes a new instance of the <see cref="WpfMouseCursor"/> class.
		/// </summary>
		/// <param name="renderTarget">What is the panel to be drawn on?</param>
		/// <param name="maxSize">The size of the cursor</param>
		/// <param name="minSize">The size of the cursor</param>
		/// <param name="pathSteps">The number of emulated physics steps in cursor path</param>
		public WpfMouseCursor(Panel renderTarget, int maxSize, int minSize, int pathSteps)
		{
			// This setter already calls BuildGraphics, but _pathSteps is still 0 at that point, so
			// no items are made. The BuildGraphics call at the end, after all fields are set, is
			// what creates the trail.
			this.RenderTarget = renderTarget;
			this._maxSize = maxSize;
			this._minSize = minSize;
			this._pathSteps = pathSteps;
			this._stopwatch.Start();
			// The redraw runs only once more than 10 ms have passed since the last one, which
			// gives at most about 100 draws per second.
			this.RedrawInterval = 10; // 100 frames
			// With 0, any call where some time has elapsed since the last update moves the trail,
			// because the comparison is strict.
			this.UpdateInterval = 0; // max frequency
			this.BuildGraphics();
		}

		/// <summary>
		/// Gets or sets where are we gonna draw?
		/// </summary>
		public Panel RenderTarget
		{
			get
			{
				return this._renderTarget;
			}

			set
			{
				// Items are removed while the old panel is still known. Swapping first would leave
				// the old items behind on it.
				this.ClearGraphics();
				this._renderTarget = value;
				this.BuildGraphics();
			}
		}

		/// <summary>
		/// Gets or sets the size of the cursor.
		/// </summary>
		public int MaxSize
		{
			get { return this._maxSize; }
			// Each size or step change rebuilds every item, so the trail's position history is
			// lost.
			set { this._maxSize = value; this.BuildGraphics(); }
		}

		/// <summary>
		/// Gets or sets the size of the cursor.
		/// </summary>
		public int MinSize
		{
			get { return this._minSize; }
			set { this._minSize = value; this.BuildGraphics(); }
		}

		/// <summary>
		/// Gets or sets the number of emulated physics steps in cursor path.
		/// </summary>
		public int PathSteps
		{
			get { return this._pathSteps; }
			set { this._pathSteps = value; this.BuildGraphics(); }
		}

		/// <summary>
		/// Gets the position of the cursor.
		/// </summary>
		public Point Position
		{
			// Position throws when _items is empty, which is the case whenever RenderTarget is
			// null or PathSteps is 0.
			get { return this._items[0].Position; }
		}

		/// <summary>
		/// Gets or sets how much should we wait between drawings.
		/// </summary>
		public int RedrawInterval { get; set; }
		
		/// <summary>
		/// Gets or sets how much should we wait between updates.
		/// </summary>
		public int UpdateInterval { get; set; }

		/// <summary>
		/// Updates the cursor's graphic position. The cursor emulates physics
		/// and doesn't render every mouse move event to avoid flickering.
		/// </summary>
		public void UpdateCursorPosition()
		{
			// The update and draw timers are independent. A single call may update without
			// drawing, draw without updating, do both, or do neither.
			if (this._lastUpdate + this.UpdateInterval < this._stopwatch.Elapsed.TotalMilliseconds)
			{
				this.DoUpdateCursorPosition();
			}

			if (this._lastDraw + this.RedrawInterval < this._stopwatch.Elapsed.TotalMilliseconds)
			{
				this.DrawCursor();
			}
		}

		/// <summary>
		/// Does the biggest part of job in cursor updating.
		/// </summary>
		protected void DoUpdateCursorPosition()
		{
			var position = CrossMouse.GetPosition(this.RenderTarget);

			// we STUPIDLY MUST check that its correct (CrossMouse is not as cross platform as it could be)
			// if the position is not OK, we just use the OLD position (with no deforming)
			if (!this.IsPositionOk(position))
			{
				// This fallback needs at least one item. The shift below still runs, so the tail
				// keeps closing in on the unchanged head.
				position = this._items[0].Position;
			}

			// The loop walks from the tail so each item copies its predecessor before that one is
			// overwritten. For example, A,B,C with new P becomes P,A,B. Walking forward would copy
			// the head into every item.
			for (var i = this._items.Count - 1; i > 0; i--)
			{
				this._items[i].Position = this._items[i - 1].Position;
			}

			this._items[0].Position = position;

			this._lastUpdate = this._stopwatch.Elapsed.TotalMilliseconds;
		}

		/// <summary>
		/// Draws the graphics to target system using WPF.
		/// </summary>
		protected void DrawCursor()
		{
			foreach (var wpfMouseCursorItem in this._items)
			{
				wpfMouseCursorItem.Draw();
			}

			this._lastDraw = this._stopwatch.Elapsed.TotalMilliseconds;
		}

		/// <summary>
		/// Builds/rebuilds the graphics of the cursor. This also can be used as
		/// init method when you need cursor with different shape or colors.
		/// </summary>
		protected void BuildGraphics()
		{
			// Clearing first means a rebuild never leaves stale items on the panel or doubles the
			// list.
			this.ClearGraphics();

			// With no target the list stays empty. ClearGraphics relies on this when it skips work
			// for a null target.
			if (this._renderTarget == null)
			{
				return;
			}

			for (var i = 0; i < this.PathSteps; i++)
			{
				// Index 0 is the head that DoUpdateCursorPosition writes, and higher indices trail
				// further behind.
				this._items.Add(new WpfMouseCursorItemCircle(this, i));
			}
		}

		/// <summary>
		/// Clears graphics previously rendered on target device using WPF.
		/// </summary>
		protected void ClearGraphics()
		{
			if (this._renderTarget == null)
			{
				return;
			}

			foreach (var wpfMouseCursorItem in this._items)
			{
				wpfMouseCursorItem.ClearGraphics();
			}

			this._items.Clear();
		}

		/// <summary>
		/// Checks if mouse position is okay
		/// </summary>
		/// <param name="position">
		/// The tested position.
		/// </param>
		/// <returns>
		/// False whether the position is definitely wrong, true whether it doesn't have to be.
		/// </returns>
		private bool IsPositionOk(Point position)
		{
			// Only negative coordinates are rejected. Points beyond the panel's width or height
			// still pass.
			if (position.X < 0)
			{
				return false;
			}

			if (position.Y < 0)
			{
				return false;
			}

			return true;
		}
	}
}
