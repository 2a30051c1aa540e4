/*
 * Loads a campaign from an XML file: its required title, optional description and image, and its
 * list of levels. Each level path is resolved relative to the campaign file and loaded at once as
 * a Level. The handler is kept so every level can reach the shared Engine through it. The
 * two-argument constructor loads immediately; the one-argument constructor leaves an empty
 * campaign with no FileName.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using FreeGoo.GameEngine;

namespace FreeGoo.LevelClasses {
    public class Campaign {
        private string _bitmapName;

        public Campaign(CampaignHandler campaignHandler) {
            CampaignHandler = campaignHandler;
            Levels = new ObservableCollection<Level>();
        }

        public Campaign(CampaignHandler campaignHandler, string fileName) : this(campaignHandler) {
            LoadFromFile(fileName);
        }

        public CampaignHandler CampaignHandler { get; private set; }

        public Engine Engine {
            get { return CampaignHandler.Engine; }
        }

        public string Title { get; set; }

        public string Description { get; set; }

        public string FileName { get; private set; }

        public BitmapImage BitmapImage { get; protected set; }

        /// <summary>
        /// A non-empty name builds the bitmap immediately, resolved against FileName, so FileName
        /// must already hold an absolute path for new Uri(FileName) to parse. A null or empty name
        /// clears BitmapImage.
        /// </summary>
        public string BitmapName {
            get { return _bitmapName; }
            set {
                _bitmapName = value;
                if (!string.IsNullOrEmpty(_bitmapName)) {
                    BitmapImage = new BitmapImage();
                    BitmapImage.BeginInit();
                    BitmapImage.UriSource = new Uri(new Uri(FileName), _bitmapName, true);
                    BitmapImage.EndInit();
                }
                else {
                    BitmapImage = null;
                }
            }
        }

        public ObservableCollection<Level> Levels { get; private set; }

        protected void LoadFromFile(string fileName) {
            // FileName is set first because the BitmapName setter below resolves the image against
            // it.
            FileName = fileName;
            var document = XDocument.Load(fileName);

            var root = document.Root;

            // Title is required and throws if missing; Description and ImageFileName are skipped
            // when absent.
            Title = root.Attribute("Title").Value;
            if (root.Element("Description") != null) {
                Description = root.Element("Description").Value;
            }

            if (root.Attribute("ImageFileName") != null) {
                BitmapName = root.Attribute("ImageFileName").Value;
            }

            // Clearing makes a reload replace the level list instead of appending to it.
            Levels.Clear();
            var baseUri = new Uri(System.IO.Path.GetFullPath(FileName), true);
            foreach (var level in root.Element("Levels").Elements("Level")) {
                Uri levelUri = new Uri(baseUri, level.Attribute("FileName").Value, true);
                // Each Level reads and parses its own file inside its constructor.
                Levels.Add(new Level(this, levelUri.LocalPath));
            }
        }
    }
}
