/*
 * Reads one level's XML and, in CopyToEngine, turns it into engine objects. Three static
 * registries of level, task and behavior parts are filled by the first Level built and shared by
 * all later ones; an XML element's tag name picks the part that handles it. CopyToEngine adds
 * level parts in document order, then the optional task, then compiles and runs the scripts
 * against the engine. PositionOffset is shared state: offset frames raise and lower it while their
 * children are built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using CSScriptLibrary;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Interfaces;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.LevelClasses.BehaviorParts;
using FreeGoo.LevelClasses.LevelParts;
using FreeGoo.LevelClasses.LevelParts.BodyHookOwners;
using FreeGoo.LevelClasses.LevelParts.Particles;
using FreeGoo.LevelClasses.LevelParts.Particles.Keys;
using FreeGoo.LevelClasses.TaskParts;
using Vector2 = FarseerGames.FarseerPhysics.Mathematics.Vector2;

namespace FreeGoo.LevelClasses {
    public class Level : ILevel {
        /// <summary>
        /// Used for ShowSize when the root has no ShowSize attribute.
        /// </summary>
        public readonly Vector2 DefaultShowSize = new Vector2(700,700);

        /// <summary>
        /// The file's write time is recorded first so LevelFileChangedOnDisk can compare against it
        /// later. The registries are filled before any part lookup can happen.
        /// </summary>
        public Level(Campaign campaign, string fileName) {
            FileName = fileName;
            FileTime = File.GetLastWriteTime(FileName);
            Campaign = campaign;

            Document = XDocument.Load(fileName);
            PopupateParts();

            if (Root.Attribute("ImageFileName") != null) {
                // The image name is made absolute against the level file here, so the setter's
                // second resolution against FileName leaves it unchanged.
                BitmapName = LevelRelativeFileName(Root.Attribute("ImageFileName").Value);
            }
        }

        private string _bitmapName;

        /// <summary>
        /// Static and keyed by each part's Name, so one instance of each part serves every Level.
        /// </summary>
        public static Dictionary<string, LevelPart> LevelParts { get; private set; }

        public static Dictionary<string, TaskPart> TaskParts { get; private set; }

        public static Dictionary<string, BehaviorPart> BehaviorParts { get; private set; }

        public Campaign Campaign { get; private set; }

        public Engine Engine {
            // Reached through the campaign's handler, so that handler's Engine must be set before
            // CopyToEngine runs.
            get { return Campaign.CampaignHandler.Engine; }
        }

        public XDocument Document { get; private set; }

        public XElement Root {
            get { return Document.Root; }
        }

        public string Title {
            get { return Root.Attribute("Title").Value; }
        }

        public string Description {
            // Throws if the level has no Description element.
            get { return Root.Element("Description").Value; }
        }

        public string FileName { get; set; }

        public IEnumerable<XElement> XmlLevelParts {
            // Only the direct children of LevelParts; container parts walk their own children.
            get { return Root.Element("LevelParts").Elements(); }
        }

        public Vector2 Size {
            get { return Root.Attribute("Size").ToVector2(); }
        }

        public Vector2 ShowSize {
            get { return Root.Attribute("ShowSize").ToVector2(DefaultShowSize); }
        }

        /// <summary>
        /// Running sum of the offsets of all enclosing OffsetFrame elements, used when part
        /// positions are computed.
        /// </summary>
        public Vector2 PositionOffset { get; internal set; }

        public DateTime FileTime { get; protected set; }

        public BitmapImage BitmapImage { get; protected set; }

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

        public bool LevelFileChangedOnDisk {
            // Any difference in last-write time counts as a change, including one to an earlier
            // time.
            get { return FileTime != File.GetLastWriteTime(FileName); }
        }

        /// <summary>
        /// The task and scripts are added only after every level part is in the engine.
        /// </summary>
        public void CopyToEngine(Engine engine) {
            // Starts from zero so positions are in level coordinates until an OffsetFrame adds to
            // the offset.
            PositionOffset = new Vector2(0, 0);
            AddLevelParts(XmlLevelParts);
            AddTask();
            AddScripts();
        }

        public string LevelRelativeFileName(string fileName) {
            // Example: with FileName C:\game\levels\one.xml, "script.cs" resolves to
            // C:\game\levels\script.cs. An absolute fileName comes back unchanged.
            Uri baseUri = new Uri(FileName, true);
            Uri targetUri = new Uri(baseUri, fileName, true);
            return targetUri.LocalPath;
        }

        /// <summary>
        /// Maps an element's tag, such as Circle, to its registered part; an unknown tag throws
        /// FreeGooException. The task and behavior lookups below work the same way.
        /// </summary>
        public LevelPart GetLevelPart(XElement xmlLevelPart) {
            var name = xmlLevelPart.Name.ToString();
            if (!LevelParts.ContainsKey(name)) {
                throw new FreeGooException("Unknown level part: " + name);
            }
            return LevelParts[name];
        }

        public TaskPart GetTaskPart(XElement xmlTaskPart) {
            var name = xmlTaskPart.Name.ToString();
            if (!TaskParts.ContainsKey(name)) {
                throw new FreeGooException("Unknown task part: " + name);
            }
            return TaskParts[name];
        }

        public BehaviorPart GetBehaviorPart(XElement xmlBehaviorPart) {
            var name = xmlBehaviorPart.Name.ToString();
            if (!BehaviorParts.ContainsKey(name)) {
                throw new FreeGooException("Unknown behavior part: " + name);
            }
            return BehaviorParts[name];
        }

        /// <summary>
        /// The part is chosen by the behavior element's tag and given this level, so it can reach
        /// the engine and other renderables.
        /// </summary>
        public void AddBehaviorToRenderable(Renderable renderable, LevelPart levelPart, XElement behaviorElement) {
            BehaviorPart behaviorPart = GetBehaviorPart(behaviorElement);
            behaviorPart.AddBehaviorToRenderable(this, renderable, levelPart, behaviorElement);
        }

        internal void AddLevelParts(IEnumerable<XElement> xmlLevelParts) {
            foreach (var xmlLevelPart in xmlLevelParts) {
                AddXmlLevelPart(xmlLevelPart);
            }
        }

        /// <summary>
        /// Parts are shared instances, so everything specific to this element comes from the
        /// element and the level.
        /// </summary>
        internal void AddXmlLevelPart(XElement xmlLevelPart) {
            var levelPart = GetLevelPart(xmlLevelPart);
            levelPart.AddToEngineFromXml(this, xmlLevelPart);
        }

        private void AddScripts() {
            // Scripts are optional.
            if (!Root.HasElement("Scripts")) {
                return;
            }
            var scripts = Root.Element("Scripts").Elements("Script");
            foreach (var script in scripts) {
                AddScript(script);
            }
        }

        private void AddScript(XElement xmlScript) {
            var fileName = LevelRelativeFileName(xmlScript.Attribute("FileName").Value);
            var scriptText = File.ReadAllText(fileName);
            var executeMethod = xmlScript.Attribute("ExecuteMethod").Value;
            // Compiles the script text with CSScript and invokes the method named by
            // ExecuteMethod, passing the Engine. Both FileName and ExecuteMethod attributes are
            // required.
            var asm = new AsmHelper(CSScript.LoadCode(scriptText, null, true, new string[0]));
            asm.Invoke(executeMethod, Engine);
        }

        private void AddTask() {
            if (Root.HasElement("LevelTask")) {
                // Only the first child of LevelTask is used. If LevelTask is empty, xmlTask is
                // null and GetTaskPart fails on it.
                var xmlTask = Root.Element("LevelTask").Elements().FirstOrDefault();
                var taskPart = GetTaskPart(xmlTask);
                Engine.Task = taskPart.CreateTask(this, xmlTask);
            }
        }

        /// <summary>
        /// Each registry is built only while it is still null, so only the first Level fills it.
        /// </summary>
        private void PopupateParts() {
            if (LevelParts == null) {
                LevelParts = new Dictionary<string, LevelPart>();
                AddLevelPart(new CircleLevelPart());
                AddLevelPart(new RectangleLevelPart());
                AddLevelPart(new FactoryLevelPart());

                AddLevelPart(new SimpleLevelPart());
                AddLevelPart(new MultiLinkLevelPart());
                AddLevelPart(new FixedHookLevelPart());
                AddLevelPart(new BodyHookLevelPart());
                AddLevelPart(new ChainLevelPart());
                AddLevelPart(new RopeLevelPart());
                AddLevelPart(new MotorLevelPart());
                AddLevelPart(new KeyedMotorLevelPart());
                AddLevelPart(new KeyedMotorKeyLevelPart());
                AddLevelPart(new BalloonLevelPart());
                AddLevelPart(new StrongLevelPart());

                AddLevelPart(new LinkLevelPart());

                AddLevelPart(new OffsetFrameLevelPart());

                AddLevelPart(new GoalLevelPart());
            }

            if (TaskParts == null) {
                TaskParts = new Dictionary<string, TaskPart>();
                AddTaskPart(new And());
                AddTaskPart(new NeverCompleted());
            }

            if (BehaviorParts == null) {
                BehaviorParts = new Dictionary<string, BehaviorPart>();
                AddBehaviorPart(new RotatorBehaviorPart());
                AddBehaviorPart(new ResistsCollissionBehaviorPart());
            }
        }

        /// <summary>
        /// Dictionary.Add throws if two parts report the same Name.
        /// </summary>
        private void AddLevelPart(LevelPart levelPart) {
            LevelParts.Add(levelPart.Name, levelPart);
        }

        private void AddTaskPart(TaskPart taskPart) {
            TaskParts.Add(taskPart.Name, taskPart);
        }

        private void AddBehaviorPart(BehaviorPart behaviorPart) {
            BehaviorParts.Add(behaviorPart.Name, behaviorPart);
        }
    }
}
