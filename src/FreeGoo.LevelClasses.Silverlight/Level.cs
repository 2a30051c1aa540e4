/*
 * Loads one level's XML file and turns it into engine content. The constructor records the file's
 * write time, loads the document, fills the static tag-to-part tables if they are still empty, and
 * sets up the background image. CopyToEngine then walks the children of LevelParts in document
 * order and hands each element to the part registered under its tag. Container parts recurse back
 * through AddLevelParts, and renderable parts call back into LevelRelativeFileName, PositionOffset
 * and AddBehaviorToRenderable. Last, the first child of LevelTask becomes the engine's task.
 * PositionOffset is mutable state that every part shares during one traversal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Interfaces;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.LevelClasses.BehaviorParts;
using FreeGoo.LevelClasses.LevelParts;
using FreeGoo.LevelClasses.LevelParts.BodyHookOwners;
using FreeGoo.LevelClasses.LevelParts.Particles;
using FreeGoo.LevelClasses.LevelParts.Particles.Keys;
using FreeGoo.LevelClasses.TaskParts;

namespace FreeGoo.LevelClasses
{
    public class Level : ILevel
    {
        private string _bitmapName;

        #region Static Properties

        /// <summary>
        /// Keyed by each part's Name, which must equal the XML tag it handles. The tables are
        /// static, so every Level shares the ones filled by the first constructor that runs.
        /// </summary>
        public static Dictionary<string, LevelPart> LevelParts { get; private set; }
        public static Dictionary<string, TaskPart> TaskParts { get; private set; }
        public static Dictionary<string, BehaviorPart> BehaviorParts { get; private set; }

        #endregion

        #region Properties

        public Campaign Campaign { get; private set; }

        public Engine Engine
        {
            // Parts reach the engine through this property, so Campaign and its handler must be
            // set before any part is built.
            get { return Campaign.CampaignHandler.Engine; }
        }

        public XDocument Document { get; private set; }

        public XElement Root
        {
            get { return Document.Root; }
        }

        public string Title
        {
            // XElement.Attribute returns null for a missing attribute, so a level without Title
            // throws here. Description does the same for a missing element.
            get { return Root.Attribute("Title").Value; }
        }

        public string Description
        {
            get { return Root.Element("Description").Value; }
        }

        public string FileName { get; set; }

        public IEnumerable<XElement> XmlLevelParts
        {
            // Only direct children are listed; anything nested below them is handled by container
            // parts.
            get { return Root.Element("LevelParts").Elements(); }
        }

        public Vector2 Size
        {
            // A required attribute in "x,y" form. Unlike ShowSize, it has no default.
            get{ return Root.Attribute("Size").ToVector2();}
        }

        public Vector2 ShowSize
        {
            get { return Root.Attribute("ShowSize").ToVector2(DefaultShowSize); }
        }

        /// <summary>
        /// An offset that is added for each position calculated by every part in the level.
        /// </summary>
        public Vector2 PositionOffset { get; internal set; }

        /// <summary>
        /// The time the file that is represented by the Level was written.
        /// </summary>
        public DateTime FileTime { get; protected set; }

        public BitmapImage BitmapImage { get; protected set; }

        public string BitmapName
        {
            get
            {
                return _bitmapName;
            }
            set
            {
                _bitmapName = value;
                // A null or empty name clears the image instead of building one.
                if (!string.IsNullOrEmpty(_bitmapName))
                {
                    BitmapImage = new BitmapImage();
                    // The name is resolved against FileName as a URI, so FileName has to be an
                    // absolute path for the Uri constructor to succeed.
                    BitmapImage.UriSource = new Uri(new Uri(FileName), _bitmapName);
                }
                else
                {
                    BitmapImage = null;
                }
            }
        }

        public bool LevelFileChangedOnDisk
        {
            // Compares against the write time captured in the constructor, so it becomes true as
            // soon as the file's write time differs from the one seen at load.
            get { return FileTime != File.GetLastWriteTime(FileName); }
        }

        #endregion

        /// <summary>
        /// Used by ShowSize when the root has no ShowSize attribute.
        /// </summary>
        public readonly Vector2 DefaultShowSize = new Vector2(700, 700);

        public Level(Campaign campaign, string fileName)
        {
            FileName = fileName;
            // Baseline for LevelFileChangedOnDisk.
            FileTime = File.GetLastWriteTime(FileName);
            Campaign = campaign;

            Document = XDocument.Load(fileName);
            PopupateParts();

            if(Root.Attribute("ImageFileName") != null)
            {
                // The image path is first made level-relative, and then the BitmapName setter
                // resolves it against FileName again.
                BitmapName = LevelRelativeFileName(Root.Attribute("ImageFileName").Value);
            }
        }

        public void CopyToEngine(Engine engine)
        {
            // Traversal starts at zero. OffsetFrame adds its offset before its children and
            // subtracts it afterwards, so the value is back at zero for each top-level part.
            PositionOffset = new Vector2(0, 0);

            AddLevelParts(XmlLevelParts);
            // The task is created after all level parts are in the engine.
            AddTask();
        }

        /// <summary>
        /// Returns a level-relative filename of another file.
        /// </summary>
        public string LevelRelativeFileName(string fileName)
        {
            var levelUri = new Uri(FileName);
            // Relative names resolve as URI references do: "a.png" lands beside the level file and
            // "../a.png" in its parent folder. Only the escaped path portion of the combined URI
            // is returned, without its scheme.
            var partUri = new Uri(levelUri, fileName);

            return partUri.AbsolutePath;
        }

        /// <summary>
        /// Gets the LevelPart represented by the XmlLevelPart.
        /// </summary>
        public LevelPart GetLevelPart(XElement xmlLevelPart)
        {
            // XName.ToString puts any namespace in braces before the local name, so only tags
            // without a namespace can match the registered names.
            string levelPartName = xmlLevelPart.Name.ToString();
            if (!LevelParts.ContainsKey(levelPartName))
            {
                // An unknown tag stops loading instead of being skipped; GetTaskPart and
                // GetBehaviorPart behave the same way.
                throw new FreeGooException("Unknown level part: " + levelPartName);
            }

            return LevelParts[levelPartName];
        }

        /// <summary>
        /// Gets the TaskPart represented by the element.
        /// </summary>
        public TaskPart GetTaskPart(XElement xmlTaskPart)
        {
            string taskPartName = xmlTaskPart.Name.ToString();
            if (!TaskParts.ContainsKey(taskPartName))
            {
                throw new FreeGooException("Unknown task part: " + taskPartName);
            }

            return TaskParts[taskPartName];
        }

        /// <summary>
        /// Gets the BehaviorPart represented by the XmlBehaviorPart.
        /// </summary>
        public BehaviorPart GetBehaviorPart(XElement xmlBehaviorPart)
        {
            string behaviorPartName = xmlBehaviorPart.Name.ToString();
            if (!BehaviorParts.ContainsKey(behaviorPartName))
            {
                throw new FreeGooException("Unknown behavior part: " + behaviorPartName);
            }

            return BehaviorParts[behaviorPartName];
        }

        /// <summary>
        /// Adds the behavior represented by the element to the renderable.
        /// </summary>
        public void AddBehaviorToRenderable(Renderable renderable, LevelPart levelPart, XElement behaviorElement)
        {
            BehaviorPart behaviorPart = GetBehaviorPart(behaviorElement);
            // The behavior part also receives the level, so it can look up other renderables
            // through Engine.
            behaviorPart.AddBehaviorToRenderable(this, renderable, levelPart, behaviorElement);
        }

        internal void AddLevelParts(IEnumerable<XElement> xmlLevelParts)
        {
            // Also called by ContainerLevelPart with a container's children, so nesting is handled
            // by recursion through AddXmlLevelPart.
            foreach (var xmlLevelPart in xmlLevelParts)
            {
                AddXmlLevelPart(xmlLevelPart);
            }
        }

        internal void AddXmlLevelPart(XElement xmlLevelPart)
        {
            LevelPart levelPart = GetLevelPart(xmlLevelPart);
            levelPart.AddToEngineFromXml(this, xmlLevelPart);
        }

        private void AddTask()
        {
            if (Root.HasElement("LevelTask"))
            {
                // Only the first child of LevelTask is used. An empty LevelTask gives null here,
                // and GetTaskPart then reads Name from that null.
                XElement taskElement = Root.Element("LevelTask").Elements().FirstOrDefault();
                TaskPart taskPart = GetTaskPart(taskElement);
                // Replaces whatever task the engine had before.
                Engine.Task = taskPart.CreateTask(this, taskElement);
            }
        }

        private void PopupateParts()
        {
            // Each table is filled only while it is null, so the first Level fills it and later
            // Levels reuse the same part instances.
            if (LevelParts == null)
            {
                LevelParts = new Dictionary<string, LevelPart>();

                // Registration goes through AddLevelPart, where Dictionary.Add throws if a second
                // part has the same Name.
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

            if (TaskParts == null)
            {
                TaskParts = new Dictionary<string, TaskPart>();

                // Task parts answer to their Name values; for example, And handles the tag
                // TaskAnd.
                AddTaskPart(new And());
                AddTaskPart(new NeverCompleted());
            }

            if (BehaviorParts == null)
            {
                BehaviorParts = new Dictionary<string, BehaviorPart>();

                AddBehaviorPart(new RotatorBehaviorPart());
                AddBehaviorPart(new ResistsCollissionBehaviorPart());
            }
        }

        private void AddLevelPart(LevelPart levelPart)
        {
            LevelParts.Add(levelPart.Name, levelPart);
        }

        private void AddTaskPart(TaskPart taskPart)
        {
            TaskParts.Add(taskPart.Name, taskPart);
        }

        private void AddBehaviorPart(BehaviorPart behaviorPart)
        {
            BehaviorParts.Add(behaviorPart.Name, behaviorPart);
        }
    }
}
