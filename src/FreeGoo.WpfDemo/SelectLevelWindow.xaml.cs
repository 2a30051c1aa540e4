/*
 * Lets the user pick a campaign level and plays it in a modal GameWindow. On load it takes the
 * CampaignHandler from the window resources, may set its base path from the command line, loads
 * the campaigns and preselects the first campaign and level. Play and quick start both go through
 * PlayLevel, which shows the game window modally and then drops it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FreeGoo.LevelClasses;

namespace FreeGoo.WpfDemo
{
    /// <summary>
    ///     Interaction logic for SelectLevelWindow.xaml
    /// </summary>
    public partial class SelectLevelWindow : Window
    {
        private GameWindow _gameWindow;

        public SelectLevelWindow()
        {
            this.InitializeComponent();
        }

        public CampaignHandler Handler { get; set; }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Handler = this.Resources["CampaignHandler"] as CampaignHandler;

            this.Handler.Engine = null;

            string[] args = Environment.GetCommandLineArgs();

            string path = @"Campaigns\Campaigns.xml";
            // args[0] is the executable, so args[1] is the first user argument.
            if (args.Length > 1)
            {
                this.Handler.BasePath = args[1];
            }

            this.Handler.LoadFromFile(path);
            // Assumes the file yields at least one campaign with at least one level.
            this.CampaignListBox.SelectedItem = this.Handler.Campaigns[0];
            this.levelListBox.SelectedItem = this.Handler.Campaigns[0].Levels[0];
        }

        private void QuitButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void PlayButton_Click(object sender, RoutedEventArgs e)
        {
            Level currentLevel = this.levelListBox.SelectedItem as Level;

            this.PlayLevel(currentLevel);
        }

        private void PlayLevel(Level selectedLevel)
        {
            // Null when nothing is selected or the selection is not a Level.
            if (selectedLevel != null)
            {
                if (this._gameWindow == null)
                {
                    this._gameWindow = new GameWindow(this.Handler, selectedLevel);
                }
                else
                {
                    this._gameWindow.Engine.CurrentLevel = selectedLevel;
                }

                this._gameWindow.WindowState = WindowState.Maximized;
                this._gameWindow.ShowDialog();
                // ShowDialog blocks until the game closes, so the next play gets a new window.
                this._gameWindow = null;
            }
        }

        private void QuickStartButton_Click(object sender, RoutedEventArgs e)
        {
            string[] args = Environment.GetCommandLineArgs();
            // args[2] names the level to start in the first campaign.
            if (args.Length > 2)
            {
                var currentLevel = new Level(this.Handler.Campaigns[0], args[2]);
                this.PlayLevel(currentLevel);
            }
        }
    }
}
