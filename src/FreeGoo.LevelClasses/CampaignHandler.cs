/*
 * Holds the engine and the campaigns listed in an index XML file. Each Campaign element's FileName
 * is resolved relative to the index file and loaded straight away.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Linq;
using FreeGoo.GameEngine;

namespace FreeGoo.LevelClasses {
    public class CampaignHandler {

        public CampaignHandler() {
            Campaigns = new ObservableCollection<Campaign>();
        }

        public CampaignHandler(Engine engine) : this() {
            Engine = engine;
        }

        public ObservableCollection<Campaign> Campaigns { get; private set; }

        public Engine Engine { get; set; }

        /// <summary>
        /// Changes the process's current directory, so it affects every later relative path,
        /// including the fileName given to LoadFromFile.
        /// </summary>
        public string BasePath { set { System.Environment.CurrentDirectory = value; } }

        public void LoadFromFile(string fileName) {
            // Clearing first makes a second load replace the list rather than add to it.
            Campaigns.Clear();
            var baseUri = new Uri(System.IO.Path.GetFullPath(fileName), true);
            var document = XDocument.Load(fileName);
            var root = document.Root;
            foreach (var campaign in root.Elements("Campaign")) {
                Uri campaignUri = new Uri(baseUri, campaign.Attribute("FileName").Value, true);
                Campaigns.Add(new Campaign(this, campaignUri.LocalPath));
            }
        }
    }
}
