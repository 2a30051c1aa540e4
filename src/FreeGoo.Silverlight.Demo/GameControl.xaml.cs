/*
 * Hosts the game engine inside a control. On load it creates the engine over the render canvas
 * with a 1280x1024 size, links it to the campaign handler, starts a 10 ms dispatcher timer and
 * then assigns the stored level. Each tick passes mouse state from the custom cursor and
 * CrossMouse into the engine's input controller, advances the simulation to the wall-clock time
 * since load, and then runs edge scrolling. Resizes scale the canvas to fit the level's ShowSize
 * while keeping its aspect ratio, so handler and level should be set before the control loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Interfaces;
using FreeGoo.LevelClasses;
using FreeGoo.WpfRenderer;
using FreeGoo.WpfRenderer.MouseCursor;

namespace FreeGoo.WpfDemo
{
    public partial class GameControl : UserControl
    {
        private Engine _engine;
        private int _scrollStep;
        private int _timeRampup;
        /// <summary>
        /// Times how long edge scrolling has lasted without a break, which drives the speed ramp in
        /// GetTimeSpeedup.
        /// </summary>
        private readonly Stopwatch _scrollStopwatch = new Stopwatch();

        private DispatcherTimer _dispatcherTimer;
        /// <summary>
        /// Started once on load; its elapsed seconds are the absolute target time given to
        /// Engine.ProgressUntil on each tick.
        /// </summary>
        private Stopwatch _renderTimer = new Stopwatch();
        private WpfMouseCursor _mouseCursor;

        private Canvas _renderTarget;
        private Level _level;
        private CampaignHandler _handler;

        private int _scrollBorderSize;
        private Point _mousePoint;
        private Point _mouseDownPos;
        private Point _scrollStartPos;

        public GameControl()
        {
            InitializeComponent();
        }

        public GameControl(CampaignHandler handler, Level level)
            : this()
        {
            Level = level;
            _handler = handler;
        }

        public Engine Engine
        {
            get { return _engine; }
            private set { _engine = value; }
        }

        public Level Level
        {
            get { return _level; }
            // Before the control has loaded there is no Engine, so the level is only stored and
            // gets applied in Window_Loaded.
            set
            {
                _level = value;
                if (Engine != null)
                {
                    Engine.CurrentLevel = _level;
                }
            }
        }

        public void UpdateRenderTargetSize()
        {
            LeftBar.Height = RenderTarget.Height;
            RightBar.Height = RenderTarget.Height;
            TopBar.Width = RenderTarget.Width;
            BottomBar.Width = RenderTarget.Width;
            // The right and bottom bars are placed 5 units in from the far edges of the render
            // target.
            RightBar.SetValue(Canvas.LeftProperty, RenderTarget.Width - 5.0);
            BottomBar.SetValue(Canvas.TopProperty, RenderTarget.Height - 5.0);
            UpdateZoomLevel();
        }

        // maintain aspect ratio
        public void UpdateZoomLevel()
        {
            if (Engine != null && Engine.CurrentLevel != null)
            {
                // Takes the smaller of the two axis ratios so the whole ShowSize area fits. For
                // example, a 800x600 viewer showing 1600x1000 gives sx 0.5 and sy 0.6, so both
                // axes use 0.5.
                var sx = ScrollViewer.ActualWidth / Engine.CurrentLevel.ShowSize.X;
                var sy = ScrollViewer.ActualHeight / Engine.CurrentLevel.ShowSize.Y;
                var s = sx < sy ? sx : sy;
                CanvasScaleTransform.ScaleX = s;
                CanvasScaleTransform.ScaleY = s;
            }
        }

        /// <summary>
        /// Unlike the Level setter, this only stores the values and does not push the level to an
        /// existing engine; Window_Loaded applies it.
        /// </summary>
        public void SetHandlerAndLevel(CampaignHandler handler, Level level)
        {
            _handler = handler;
            _level = level;
        }

        void OnLevelLoaded(object sender, EventArgs args)
        {
            // Resizing the bars also calls UpdateZoomLevel, so the new level's ShowSize sets the
            // zoom.
            UpdateRenderTargetSize();
        }

        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetupScrolling();

            _renderTarget = RenderTarget;
            _mouseCursor = new WpfMouseCursor(_renderTarget,15,5,15);

            // Engine exists only from here on, which is why the Level setter and UpdateZoomLevel
            // check it for null.
            Engine = new Engine(new Vector2(1280, 1024), new RendererFactory(_renderTarget));
            // Subscribed before the level is assigned at the end of this method.
            Engine.LevelLoaded += OnLevelLoaded;
            if (_handler != null)
            {
                _handler.Engine = Engine;
            }
            
            _renderTimer.Start();

            // A 10 ms interval sets how often input is polled and physics is advanced; each tick
            // catches the simulation up to real time.
            _dispatcherTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 0, 0, 10) };
            _dispatcherTimer.Tick += _dispatcherTimerTick;
            _dispatcherTimer.Start();

            Engine.CurrentLevel = _level;
        }

        void _dispatcherTimerTick(object sender, EventArgs e)
        {
            _mouseCursor.UpdateCursorPosition();

            // Only press and release changes are sent, so the engine gets one MouseDown per press;
            // the position comes from the custom cursor, not from an event.
            if (!Engine.UserInputController.IsMouseDown && CrossMouse.IsLeftButtonDown)
            {
                Engine.UserInputController.MouseDown(new Vector2((float) _mouseCursor.Position.X, (float) _mouseCursor.Position.Y));
            }
            else if (Engine.UserInputController.IsMouseDown && !CrossMouse.IsLeftButtonDown)
            {
                Engine.UserInputController.MouseUp();
            }

            // An absolute time is passed rather than a delta, so ticks that arrive late do not
            // lose simulated time.
            Engine.ProgressUntil((float)_renderTimer.Elapsed.TotalSeconds);

            // scroll
            UpdateScroll();
        }

        void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            _mouseCursor.UpdateCursorPosition();
            Engine.UserInputController.MouseMove(e.GetPosition(_renderTarget).PointToVector2());
            // Kept in ScrollViewer coordinates because the edge-scroll checks compare it against
            // the viewer's size.
            _mousePoint = e.GetPosition(ScrollViewer);
        }
        
        void Canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // CrossMouse is updated first so that IsLeftButtonDown reflects this press.
            WpfRenderer.CrossMouse.MouseLeftButtonDown(e.GetPosition);
            if (CrossMouse.IsLeftButtonDown)
            {
                Engine.UserInputController.MouseDown(e.GetPosition( _renderTarget).PointToVector2());
            }
            _mouseDownPos = e.GetPosition(ScrollViewer);
            _scrollStartPos = new Point(ScrollViewer.HorizontalOffset, ScrollViewer.VerticalOffset);
        }

        void Canvas_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Engine.UserInputController.MouseUp(e.GetPosition(_renderTarget).PointToVector2());
        }

        void ScrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateZoomLevel();
        }

        void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // With the timer stopped the engine is no longer advanced and input is no longer
            // polled.
            _dispatcherTimer.Stop();
        }

        #region Scroll

        private int ScrollStep
        {
            get { return _scrollStep; }
            set { _scrollStep = value; }
        }

        private int TimeRampup
        {
            get { return _timeRampup; }
            set { _timeRampup = value; }
        }

        private void SetupScrolling()
        {
            // Edge zone of 30 units, a base step of 10 units per tick, and 1500 ms to reach full
            // speed.
            _scrollBorderSize = 30;
            ScrollStep = 10;
            TimeRampup = 1500;
        }

        /// <summary>
        /// Starts the stopwatch on the first call of a scroll run and ramps linearly from 0.2 to
        /// 1.0. At 750 ms, sp is 0.5 and the factor is 0.6; from 1500 ms on it stays at 1.0.
        /// </summary>
        private double GetTimeSpeedup()
        {
            if (!_scrollStopwatch.IsRunning)
            {
                _scrollStopwatch.Reset();
                _scrollStopwatch.Start();
            }

            double sp = Math.Max(0, Math.Min(1, _scrollStopwatch.Elapsed.TotalMilliseconds / TimeRampup));
            return 0.2 + 0.8 * sp;
        }

        private void UpdateScroll()
        {
            double speedUp = 1.0;
            bool updatedScroll = false;
			bool scrollByMouse = false;

            if (scrollByMouse)
            {
                // A pointer within the border zone of an edge moves the offset by ScrollStep times
                // the ramp factor, for example 10 * 0.2 = 2 units on the first tick.
                if (_mousePoint.X < _scrollBorderSize)
                {
                    speedUp = GetTimeSpeedup();
                    ScrollViewer.ScrollToHorizontalOffset(ScrollViewer.HorizontalOffset - ScrollStep * speedUp);
                    updatedScroll = true;
                }
                else if (_mousePoint.X > ScrollViewer.RenderSize.Width - _scrollBorderSize)
                {
                    speedUp = GetTimeSpeedup();
                    ScrollViewer.ScrollToHorizontalOffset(ScrollViewer.HorizontalOffset + ScrollStep * speedUp);
                    updatedScroll = true;
                }

                // Vertical scrolling is checked apart from horizontal, so pointing at a corner
                // scrolls on both axes.
                if (_mousePoint.Y < _scrollBorderSize)
                {
                    speedUp = GetTimeSpeedup();
                    ScrollViewer.ScrollToVerticalOffset(ScrollViewer.VerticalOffset - ScrollStep * speedUp);
                    updatedScroll = true;
                }
                else if (_mousePoint.Y > ScrollViewer.RenderSize.Height - _scrollBorderSize)
                {
                    speedUp = GetTimeSpeedup();
                    ScrollViewer.ScrollToVerticalOffset(ScrollViewer.VerticalOffset + ScrollStep * speedUp);
                    updatedScroll = true;
                }
            }

            // Stopping the stopwatch when no edge scrolled this tick means the next scroll run
            // resets it and starts again from the 0.2 factor.
            if (_scrollStopwatch.IsRunning && !updatedScroll)
            {
                _scrollStopwatch.Stop();
            }
        }

        #endregion
    }
}
