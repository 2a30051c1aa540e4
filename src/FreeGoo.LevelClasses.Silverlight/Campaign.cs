/*
 * Loads one campaign file: its title, optional description and image, and one Level per listed
 * level file. Levels are created right away, so loading a campaign also loads every level it
 * lists. Each level path is resolved relative to the campaign file's own location. The owning
 * CampaignHandler supplies the shared Engine.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Windows.Media.Imaging;
using System.IO;
using FreeGoo.GameEngine;

namespace FreeGoo.LevelClasses
{
    public class Campaign
    {
        /// <summary>
        /// Holds the raw image name; BitmapImage is rebuilt from it on every set.
        /// </summary>
        private string _bitmapName;

        private CampaignHandler campaignHandler;
        private string title;
        private string description;
        private string fileName;
        private BitmapImage bitmapImage;
        /// <summary>
        /// Replaced only by the constructor; LoadFromFile clears and refills the same instance, so
        /// bound views keep their reference.
        /// </summary>
        private ObservableCollection<Level> levels;

        public Campaign(CampaignHandler campaignHandler)
        {
            // Engine reads through this handler, so the handler must hold an engine before Engine
            // is used here.
            CampaignHandler = campaignHandler;
            Levels = new ObservableCollection<Level>();
        }

        public Campaign(CampaignHandler campaignHandler, string fileName)
            : this(campaignHandler)
        {
            LoadFromFile(fileName);
        }

        public CampaignHandler CampaignHandler
        {
            get { return campaignHandler; }
            private set { campaignHandler = value; }
        }

        public Engine Engine
        {
            get
            {
                return CampaignHandler.Engine;
            }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string FileName
        {
            get { return fileName; }
            private set { fileName = value; }
        }

        public BitmapImage BitmapImage
        {
            get { return bitmapImage; }
            protected set { bitmapImage = value; }
        }

        public string BitmapName
        {
            get
            {
                return _bitmapName;
            }
            // The image URI is resolved against FileName, so FileName must be set before this
            // setter runs with a non-empty value; LoadFromFile keeps that order.
            set
            {
                _bitmapName = value;

                if (!string.IsNullOrEmpty(_bitmapName))
                {
                    BitmapImage = new BitmapImage();
                    BitmapImage.UriSource = new Uri(new Uri(FileName), _bitmapName);
                }
                else
                {
                    // An empty or null name drops any previous image rather than keeping it.
                    BitmapImage = null;
                }
            }
        }

        public ObservableCollection<Level> Levels
        {
            get { return levels; }
            private set { levels = value; }
        }

        protected void LoadFromFile(string fileName)
        {
            FileName = fileName;

            XElement root = XDocument.Load(fileName).Root;
            // Title is read without a null check, so the root element must carry it; Description
            // and ImageFileName are optional and keep their previous values when absent.
            Title = root.Attribute("Title").Value;
            if (root.Element("Description") != null)
            {
                Description = root.Element("Description").Value;
            }

            if (root.Attribute("ImageFileName") != null)
            {
                BitmapName = root.Attribute("ImageFileName").Value;
            }

            Levels.Clear();

            // The full path makes relative level names resolve against the campaign file's folder:
            // with campaigns/c1.xml and FileName l1.xml, the level loads from campaigns/l1.xml
            // under the current directory.
            Uri baseUri = new Uri(Path.GetFullPath(fileName));
            
            foreach(XElement levelElement in root.Element("Levels").Elements("Level"))
            { 
                Uri levelUri = new Uri(baseUri, levelElement.Attribute("FileName").Value);
                // LocalPath turns the combined URI back into a file-system path for Level's
                // loader.
                Levels.Add(new Level(this, levelUri.LocalPath));
            }
        }
    }
}
