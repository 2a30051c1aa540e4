using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FreeGoo.Silverlight.Demo
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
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
            var p = WpfRenderer.CrossMouse.GetPosition(this);
            MousePositionLabel.Content = String.Format("({0}, {1}), IsLeftButtonDown={2}", p.X, p.Y, WpfRenderer.CrossMouse.IsLeftButtonDown);
        }
    }
}
