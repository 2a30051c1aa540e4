/*
 * Root page that loads campaign definitions from Campaigns/Campaigns.xml and gives the first level
 * of the first campaign to the embedded GameControl. Page-level mouse events update CrossMouse,
 * and the resulting position and left-button state are shown in a label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FreeGoo.LevelClasses;

namespace FreeGoo.Silverlight.Demo
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();

            var handler = new CampaignHandler();
            handler.LoadFromFile(@"Campaigns/Campaigns.xml");
            // This only stores the handler and level; the level starts when GameControl loads and
            // creates its engine.
            GameControl.SetHandlerAndLevel(handler, handler.Campaigns[0].Levels[0]);
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // CrossMouse is updated at page level, and GameControl reads its IsLeftButtonDown on
            // each timer tick to detect presses and releases.
            WpfRenderer.CrossMouse.MouseLeftButtonDown(e.GetPosition);
            ShowMouse();
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            WpfRenderer.CrossMouse.MouseLeftButtonUp(e.GetPosition);
            ShowMouse();
        }

        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            WpfRenderer.CrossMouse.MouseMoved(e.GetPosition);
            ShowMouse();
        }

        private void ShowMouse()
        {
            // The position is read back from CrossMouse relative to this page, so the label shows
            // what the game reads.
            var p = WpfRenderer.CrossMouse.GetPosition(this);
            MousePositionLabel.Content = String.Format("({0}, {1}), IsLeftButtonDown={2}", p.X, p.Y, WpfRenderer.CrossMouse.IsLeftButtonDown);
        }
    }
}
