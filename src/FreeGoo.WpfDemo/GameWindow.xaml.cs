/*
 * Hosts a physics demo in a WPF window. On load it builds an engine that draws into the
 * RenderTarget canvas, assigns a level and starts two dispatcher timers. The 10 ms timer passes
 * the left mouse button state to the engine's input controller, advances the simulation to the
 * render stopwatch's elapsed time and scrolls the view at its edges. The one-second timer writes
 * frame and object statistics into the title and, while the track checkbox is set, reloads the
 * level if its file changed. Canvas mouse handlers feed moves and clicks to the same controller
 * and drag-scroll with the right button, while button handlers add, delete, hide, freeze or soften
 * particles and links.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using FarseerGames.FarseerPhysics.Collisions;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Interfaces;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Links;
using FreeGoo.GameEngine.Renderables.Particles;
using FreeGoo.WpfRenderer;
using FreeGoo.LevelClasses;
using FreeGoo.WpfRenderer.MouseCursor;

namespace FreeGoo.WpfDemo
{
    public partial class GameWindow : Window
    {
        /// <summary>
        /// Fires every 10 ms and drives input polling, simulation steps and edge scrolling.
        /// </summary>
        private DispatcherTimer _dispatcherTimer;
        /// <summary>
        /// Fires once a second to refresh the title statistics and run the level file check.
        /// </summary>
        private DispatcherTimer _frameCounterTimer;
        /// <summary>
        /// Measures how long the pointer has kept the view scrolling, so GetTimeSpeedup can ramp
        /// speed up; it is stopped when scrolling ends so the next scroll starts slow again.
        /// </summary>
        private readonly Stopwatch _scrollStopwatch = new Stopwatch();
        /// <summary>
        /// Time since the last statistics reset; engine frame counts are divided by it to give
        /// per-second rates.
        /// </summary>
        private Stopwatch _frameCounterStopWatch = new Stopwatch();
        /// <summary>
        /// Started once on load and never reset; its total elapsed seconds are the target time
        /// handed to ProgressUntil on each tick.
        /// </summary>
        private Stopwatch _renderTimer= new Stopwatch();
        private WpfMouseCursor _mouseCursor;
        private Canvas _renderTarget;
        private Level _level;
        private CampaignHandler _handler;
        /// <summary>
        /// Y coordinate at which the create buttons place new particles.
        /// </summary>
        private float _particleHeight = 0;

        #region Scrollings

        /// <summary>
        /// Width of the band inside each ScrollViewer edge that triggers scrolling.
        /// </summary>
        private int _scrollBorderSize;
        /// <summary>
        /// Offset change per tick at full speed; GetTimeSpeedup scales it down while ramping.
        /// </summary>
        private int _scrollStep;
        /// <summary>
        /// Last pointer position relative to the ScrollViewer, written by Canvas_MouseMove and read
        /// by UpdateScroll on every tick.
        /// </summary>
        private Point _mousePoint;
        /// <summary>
        /// Pointer and scroll offsets captured at mouse down; together they anchor right-button
        /// drag scrolling.
        /// </summary>
        private Point _mouseDownPos;
        private Point _scrollStartPos;
        /// <summary>
        /// Milliseconds for the speed factor to climb from its minimum to full.
        /// </summary>
        private int _timeRampup;

        private void SetupScrolling()
        {
            _scrollBorderSize = 30;
            _scrollStep = 10;
            _timeRampup = 1500; // msec
        }

        /// <summary>
        /// A stopped watch is reset and restarted here, so the first call of each scroll run begins
        /// the ramp from zero.
        /// </summary>
        private double GetTimeSpeedup()
        {
            if(!_scrollStopwatch.IsRunning)
            {
                _scrollStopwatch.Reset();
                _scrollStopwatch.Start();
            }

            // Elapsed time is clamped to a 0..1 fraction of the ramp; at 750 ms of 1500, x is 0.5,
            // the factor is 0.2 + 0.4 = 0.6 and a step of 10 becomes 6.
            double x = Math.Max(0.0, Math.Min(1.0, _scrollStopwatch.Elapsed.TotalMilliseconds / _timeRampup));
            return 0.2 + 0.8 * x; // speed varies between 0.2 and 1.0
        }

        /// <summary>
        /// Scrolls at most one step per axis per tick while the pointer is over the viewer and
        /// inside a border band. Left is tested before right and top before bottom, and in a corner
        /// both axes move.
        /// </summary>
        private void UpdateScroll()
        {
            double timeSpeedup = 1.0;
            bool isScrolling = false;

            if (ScrollViewer.IsMouseOver)
            {
                if (_mousePoint.X < _scrollBorderSize)
                {
                    timeSpeedup = GetTimeSpeedup();
                    ScrollViewer.ScrollToHorizontalOffset(ScrollViewer.HorizontalOffset - _scrollStep * timeSpeedup);
                    isScrolling = true;
                }
                else
                    if (_mousePoint.X > ScrollViewer.RenderSize.Width - _scrollBorderSize)
                    {
                        timeSpeedup = GetTimeSpeedup();
                        ScrollViewer.ScrollToHorizontalOffset(ScrollViewer.HorizontalOffset + _scrollStep * timeSpeedup);
                        isScrolling = true;
                    }

                if (_mousePoint.Y < _scrollBorderSize)
                {
                    timeSpeedup = GetTimeSpeedup();
                    ScrollViewer.ScrollToVerticalOffset(ScrollViewer.VerticalOffset - _scrollStep * timeSpeedup);
                    isScrolling = true;
                }
                else
                    if (_mousePoint.Y > ScrollViewer.RenderSize.Height - _scrollBorderSize)
                    {
                        timeSpeedup = GetTimeSpeedup();
                        ScrollViewer.ScrollToVerticalOffset(ScrollViewer.VerticalOffset + _scrollStep * timeSpeedup);
                        isScrolling = true;
                    }
            }

            // The watch is stopped only when no edge was hit this tick, which lets GetTimeSpeedup
            // restart the ramp on the next scroll.
            if (_scrollStopwatch.IsRunning && !isScrolling)
            {
                _scrollStopwatch.Stop();
            }
        }

        #endregion

        public GameWindow()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The handler receives the engine later in Window_Loaded, since the engine is only created
        /// there.
        /// </summary>
        public GameWindow(CampaignHandler handler, Level level):this()
        {
            _level = level;
            _handler = handler;
        }
        public GameEngine.Engine Engine { get; private set; }

        /// <summary>
        /// Stretches the four border bars to the render target and places the right and bottom bars
        /// 5 units inside its far edges, then refits the zoom.
        /// </summary>
        public void UpdateRenderTargetSize()
        {
            LeftBar.Height = RenderTarget.Height;
            RightBar.Height = RenderTarget.Height;
            TopBar.Width = RenderTarget.Width;
            BottomBar.Width = RenderTarget.Width;

            RightBar.SetValue(Canvas.LeftProperty, RenderTarget.Width - 5);
            BottomBar.SetValue(Canvas.TopProperty, RenderTarget.Height - 5);

            UpdateZoomLevel();
        }
        /// <summary>
        /// The smaller axis factor is used so the whole ShowSize area fits at a uniform scale. A
        /// 1000x600 viewer and a 1280x1024 show size give 0.78 and 0.59, so 0.59 is used. Nothing
        /// changes before a level is set.
        /// </summary>
        public void UpdateZoomLevel()
        {
            if (Engine != null && Engine.CurrentLevel != null)
            {
                var scaleFactorX = ScrollViewer.ActualWidth / Engine.CurrentLevel.ShowSize.X;
                var scaleFactorY = ScrollViewer.ActualHeight / Engine.CurrentLevel.ShowSize.Y;
                var scaleFactor = scaleFactorX < scaleFactorY ? scaleFactorX : scaleFactorY;
                CanvasScaleTransform.ScaleX = scaleFactor;
                CanvasScaleTransform.ScaleY = scaleFactor;
            }
        }
        void OnLevelLoaded(object sender, EventArgs args)
        {
            UpdateRenderTargetSize();
        }

        /// <summary>
        /// Order matters here: the cursor and Engine must exist before the timers start, because
        /// both tick handlers dereference them. The handler gets the engine and LevelLoaded is
        /// attached before any level is assigned.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetupScrolling();

            _renderTarget = RenderTarget;
            _mouseCursor = new WpfMouseCursor(_renderTarget, 15, 5, 15);
            CrossMouse.MouseMoved(Mouse.GetPosition);

            RendererFactory rendererFactory = new RendererFactory(_renderTarget);
            Engine = new GameEngine.Engine(new Vector2(1280, 1024), rendererFactory);
            Engine.LevelLoaded += OnLevelLoaded;

            if (_handler != null)
            {
                _handler.Engine = Engine;
            }

            _renderTimer.Start();

            // setup the dispatcher
            _dispatcherTimer = new DispatcherTimer();
            _dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 10);
            _dispatcherTimer.Tick += _dispatcherTimerTick;
            _dispatcherTimer.Start();

            // setup the dispatcher for debug output:
            _frameCounterTimer = new DispatcherTimer();
            _frameCounterTimer.Interval = new TimeSpan(0, 0, 0, 1, 0);
            _frameCounterTimer.Tick += _frameCounterTimer_Tick;
            _frameCounterTimer.Start();
            _frameCounterStopWatch.Start();


            // If the level fails to load, its message is shown and tracking is unchecked, which
            // stops the per-second reload check because that check is gated on the checkbox.
            try
            {
                if (_level == null)
                {
                    // With no level passed in, a demo level is loaded from a path relative to the
                    // working directory.
                    _level = new Level(new Campaign(new CampaignHandler(Engine)), @"..\..\Levels\DemoLevel5.xml");
                }
                Engine.CurrentLevel = _level;
            }
            catch (Exception exception)
            {
                TrackLevelCheckBox.IsChecked = false;
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Rates are frame counts divided by the seconds since the last reset, and the
        /// positive-time guard avoids dividing by zero. Counters and stopwatch are reset together,
        /// so each title covers one interval.
        /// </summary>
        void _frameCounterTimer_Tick(object sender, EventArgs e)
        {
            double time = _frameCounterStopWatch.Elapsed.TotalSeconds;
            if (time > 0)
            {
                Title = string.Format("RenderFrames/s: {0:f}, PhysFrames/s: {1:f}, PhysicsTime: {2:f}, RenderTime: {3:f}, Mouse=({7:f}, {8:f}), Objects: {4}, Particles: {5}, Links: {6}",
                                            Engine.RenderFrameCount / time,
                                            Engine.PhysicsFrameCount / time,
                                            Engine.PhysicsTime,
                                            Engine.RenderTime,
                                            Engine.Renderables.Count,
                                            Engine.Particles.Count,
                                            Engine.Links.Count,
                                            _mouseCursor.Position.X,
                                            _mouseCursor.Position.Y);
            }
            Engine.ResetStatistics();
            _frameCounterStopWatch.Reset();
            _frameCounterStopWatch.Start();
            CheckIfLevelIsOutdated(false);
        }

        /// <summary>
        /// Reads the physical left button on every tick, so the controller's down state follows the
        /// real button even when no canvas event arrives. The IsMouseDown checks keep MouseDown and
        /// MouseUp from repeating while the state is unchanged.
        /// </summary>
        void _dispatcherTimerTick(object sender, EventArgs e)
        {
            _mouseCursor.UpdateCursorPosition();
            if(!Engine.UserInputController.IsMouseDown  && Mouse.LeftButton == MouseButtonState.Pressed)
            {
                Engine.UserInputController.MouseDown(new Vector2((float)_mouseCursor.Position.X, (float)_mouseCursor.Position.Y));
            }
            else if (Engine.UserInputController.IsMouseDown && Mouse.LeftButton != MouseButtonState.Pressed)
            {
                Engine.UserInputController.MouseUp();
            }

            // The target is total elapsed time rather than a fixed step, so the engine catches up
            // to wall-clock time however late a tick runs.
            Engine.ProgressUntil((float)_renderTimer.Elapsed.TotalSeconds);

            UpdateScroll();
        }
        
        /// <summary>
        /// Builds an 8x13 lattice starting at (50, -50), 40 apart across and 50 down. Each particle
        /// links to its right and lower neighbours, and each cell gets both diagonals: 91
        /// horizontal, 96 vertical and 168 diagonal links, 355 in all.
        /// </summary>
        private void CreateGrid_Click(object sender, RoutedEventArgs e)
        {
            // visible grid
            int cols = 8;
            int rows = 13;
            
            int spacing = 40;

            int height = 50;


            Particle[,] parts = new Particle[cols,rows];
            for (int col = 0; col < cols; col++)
            {
                for (int row = 0; row < rows; row++)
                {
                    parts[col, row] = ParticleFactory.CreateMultiLinkParticle(Engine, new Vector2(50 + col * spacing, -50 + row * height), ParticleFactory.DefaultMultiLinkParticleRadius);    
                }
            }

            for (int col = 0; col < cols; col++)
            {
                for (int row = 0; row < rows; row++)
                {
                    // The last column has no right neighbour and the last row no lower one, so
                    // these bounds keep the indexes inside the array.
                    if (col < cols - 1)
                    {
                        MixedFactory.CreatePinJointLinkBetweenLinkableObjects(Engine, parts[col, row], parts[col+1, row], parts[col,row]);
                    }
                    if (row < rows - 1)
                    {
                        MixedFactory.CreatePinJointLinkBetweenLinkableObjects(Engine, parts[col, row], parts[col, row+1], parts[col,row]);
                    }
                    if (col < cols - 1 && row < rows - 1)
                    {
                        MixedFactory.CreatePinJointLinkBetweenLinkableObjects(Engine, parts[col+1, row], parts[col, row+1], parts[col+1, row]);
                        MixedFactory.CreatePinJointLinkBetweenLinkableObjects(Engine, parts[col, row], parts[col+1, row+1], parts[col, row]);
                    }
                }
            }
        }

        /// <summary>
        /// Only flags each particle for deletion, so the loop never modifies the collection it
        /// enumerates.
        /// </summary>
        private void ClearParticles_Click(object sender, RoutedEventArgs e)
        {
            foreach (Particle particle in Engine.Particles)
            {
                particle.ScheduledForDelete = true;
            }
        }

        private void ClearLinks_Click(object sender, RoutedEventArgs e)
        {
            foreach (Link link in Engine.Links)
            {
                link.ScheduledForDelete = true;
            }
        }

        private void CreateBallon_Click(object sender, RoutedEventArgs e)
        {
            ParticleFactory.CreateBalloonParticle(Engine, new Vector2(150, _particleHeight), ParticleFactory.DefaultBalloonParticleRadius);
        }

        private void CreateChain_Click(object sender, RoutedEventArgs e)
        {
            ParticleFactory.CreateChainParticle(Engine, new Vector2(150, _particleHeight), ParticleFactory.DefaultChainParticleRadius);
        }

        /// <summary>
        /// Removes only the visuals; the links stay in Engine.Links.
        /// </summary>
        private void HideLinks_Click(object sender, RoutedEventArgs e)
        {
            foreach (Link link in Engine.Links)
            {
                link.Renderer.Delete();
            }   
        }

        /// <summary>
        /// Removes only the particle visuals; the particles stay in Engine.Particles.
        /// </summary>
        private void HideParticles_Click(object sender, RoutedEventArgs e)
        {
            foreach (Particle particle in Engine.Particles)
            {
                particle.Renderer.Delete();
            }       
        }

        private void CreateHook_Click(object sender, RoutedEventArgs e)
        {
            // The hook is placed 40 to the right of and 50 above the other spawned particles.
            ParticleFactory.CreateFixedHookParticle(Engine, new Vector2(190, _particleHeight - 50), ParticleFactory.DefaultHookParticleRadius);
        }

        private void ReloadLevelButton_Click(object sender, RoutedEventArgs e)
        {
            Engine.LoadLevel();
        }

        /// <summary>
        /// The force flag bypasses the checkbox, though the only caller here passes false. A
        /// changed file is loaded into a new Level with its own campaign and handler, and that
        /// Level replaces the current one.
        /// </summary>
        private void CheckIfLevelIsOutdated(bool force)
        {
            try
            {
                if (TrackLevelCheckBox.IsChecked == true || force)
                {
                    Level level = (Level) Engine.CurrentLevel;
                    if (level.LevelFileChangedOnDisk)
                    {
                        level = new Level(new Campaign(new CampaignHandler(Engine)), level.FileName);
                        Engine.CurrentLevel = level;
                    }
                }
            }
            catch (Exception exception)
            {
                TrackLevelCheckBox.IsChecked = false;
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// During a right-button drag the new offset is the start offset plus the distance from the
        /// press point to the current point. Dragging 100 left raises the horizontal offset by 100.
        /// </summary>
        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            _mouseCursor.UpdateCursorPosition();
            Engine.UserInputController.MouseMove(e.GetPosition(_renderTarget).PointToVector2());
            _mousePoint = e.GetPosition(ScrollViewer);

            if (e.RightButton == MouseButtonState.Pressed)
            {
                var vector = Point.Subtract(_mouseDownPos, _mousePoint);
                ScrollViewer.ScrollToHorizontalOffset(_scrollStartPos.X + vector.X);
                ScrollViewer.ScrollToVerticalOffset(_scrollStartPos.Y + vector.Y);
            }
        }

        /// <summary>
        /// The drag anchor is recorded on every button press, not just the right one, so a right
        /// drag always starts from its own press.
        /// </summary>
        private void Canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Engine.UserInputController.MouseDown(e.GetPosition(_renderTarget).PointToVector2());
            }
            _mouseDownPos = e.GetPosition(ScrollViewer);
            _scrollStartPos = new Point(ScrollViewer.HorizontalOffset, ScrollViewer.VerticalOffset);
        }

        private void Canvas_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Engine.UserInputController.MouseUp(e.GetPosition(_renderTarget).PointToVector2());
        }

        private void ScrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateZoomLevel();
        }

        private void FixParticles_Click(object sender, RoutedEventArgs e)
        {
            foreach (Particle particle in Engine.Particles)
            {                
                // Making every body static freezes all current particles in place.
                particle.Body.IsStatic = true;
            }
        }

        /// <summary>
        /// Both timers are stopped so their handlers no longer tick while the window closes.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _dispatcherTimer.Stop();
            _frameCounterTimer.Stop();
        }

        /// <summary>
        /// The text is a percentage of the default softness, so 50 gives half of it. The value is
        /// stored in the factory and applied to every existing link. Unparsable text returns early
        /// and leaves everything unchanged.
        /// </summary>
        private void SetStiffness_Click(object sender, RoutedEventArgs e)
        {
            float stiffness;
            if (!float.TryParse(StiffnessTextBox.Text, out stiffness))
            {
                return;
            }
            MixedFactory.PinJointSoftness = stiffness/100 * MixedFactory.DefaultPinJointSoftness;
            foreach (var link in Engine.Links)
            {
                link.Joint.Softness = MixedFactory.PinJointSoftness;
            }

        }
    }
}
