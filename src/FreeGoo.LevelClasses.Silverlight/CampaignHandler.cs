/*
 * Reads a campaign list file and builds one Campaign per entry, each of which loads its own file
 * and levels at once. Relative paths depend on the process current directory, which BasePath sets,
 * so BasePath must be assigned before LoadFromFile is called with relative names.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using FreeGoo.GameEngine;
using System.Windows;
using System.Xml.Linq;

namespace FreeGoo.LevelClasses
{
    public class CampaignHandler
    {
        private ObservableCollection<Campaign> campaigns;
        private Engine engine;

        public CampaignHandler()
        {
            Campaigns = new ObservableCollection<Campaign>();
        }

        public CampaignHandler(Engine engine) : this()
        {
            Engine = engine;
        }

        public ObservableCollection<Campaign> Campaigns
        {
            get { return campaigns; }
            private set { campaigns = value; }
        }

        public Engine Engine
        {
            get { return engine; }
            set { engine = value; }
        }

        public string BasePath
        {
            set
            {
                // Write-only: changes the process-wide current directory, which Path.GetFullPath
                // below uses for relative names.
                Environment.CurrentDirectory = value;
            }
        }

        public void LoadFromFile(string fileName)
        {
            // Previous campaigns are discarded even if loading then fails partway.
            Campaigns.Clear();
            
            Uri baseUri = new Uri(Path.GetFullPath(fileName));

            XElement root = XDocument.Load(fileName).Root;
            foreach (XElement campaignElement in root.Elements("Campaign"))
            {
                // Each campaign's FileName is resolved relative to the list file's folder, as
                // Campaign does for its levels.
                Uri campaignUri = new Uri(baseUri, campaignElement.Attribute("FileName").Value);
                Campaigns.Add(new Campaign(this, campaignUri.LocalPath));
            }
        }
    }
}
