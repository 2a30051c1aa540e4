/*
 * Renders a goo particle as a state-dependent image plus guide lines drawn straight onto the
 * shared canvas. The image file and tint come from the particle's selected, sleeping and fixed
 * flags; StateChanged rebuilds the image and its canvas, AdjustImage sizes it from radius and
 * state, and Update refreshes the transform and then replaces the lines. Lines live in _lines
 * outside the particle's own canvas, so DeleteOldLines, called from both Update and Delete,
 * removes them separately.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using FarseerGames.FarseerPhysics.Mathematics;
using FreeGoo.GameEngine;
using FreeGoo.GameEngine.Renderables;
using FreeGoo.GameEngine.Renderables.Particles;
using FreeGoo.GameEngine.Renderables.Particles.Keys;
using FreeGoo.GameEngine.Renderables.Particles.States;
using FreeGoo.WpfRenderer.Constants;

namespace FreeGoo.WpfRenderer
{
   public class ParticleRenderer : ImageRenderer
   {
      /// <summary>
      /// Factors applied to the image diameter.
      /// </summary>
      private const float InflatedBallonSizeFactor = 1.5f;
      private const float SelectedNonDraggedParticle = 1.25f;
      private const float SelectedDraggedParticle = 1.1f;
      /// <summary>
      /// Null whenever no guide lines are on the canvas.
      /// </summary>
      private IList<Line> _lines;

      /// <summary>
      /// The base constructor's StateChanged call dispatches to this class's override, so the image
      /// and canvas are built once more before this body runs.
      /// </summary>
      public ParticleRenderer(RendererFactory factory, Particle particle) : base(factory, particle,
                                                                                   GetImageForParticleType(factory,
                                                                                                           particle),
                                                                                   Vector2.Zero)
      {
         AdjustImage();
         Update();
      }

      public Particle Particle
      {
         get { return Renderable as Particle; }
      }

      public Engine Engine
      {
         get { return Particle.Engine; }
      }

      public static Image GetImageForParticleType(RendererFactory factory, Particle particle)
      {
         var color = RendererFactory.GetColorForLinkable(particle);

         String imageName = "Resources\\LargeGoo.png";

         if (particle.IsSelected)
         {
            imageName = "Resources\\LargeGooSelected.png";
            // Selected particles are brightened by 6/5 per channel, capped at 255: R 200 becomes
            // 240, R 230 would be 276 and is held at 255.
            color = Color.FromArgb(0, (byte)Math.Min(255, color.R * 6 / 5), (byte)Math.Min(255, color.G * 6 / 5), (byte)Math.Min(255, color.B * 6 / 5));
         }
         else if (particle.IsSleeping)
         {
            imageName = "Resources\\LargeGooSleeping.png";
            // Sleeping particles are dimmed by 4/5 with integer division: R 200 becomes 160, R 7
            // becomes 5.
            color = Color.FromArgb(0, (byte)Math.Min(255, color.R * 4 / 5), (byte)Math.Min(255, color.G * 4 / 5), (byte)Math.Min(255, color.B * 4 / 5));
         }
         else if (particle.IsLinked && particle.CanBeUnlinked == false)
         {
            imageName = "Resources\\LargeGooFixated.png";
            color = Color.FromArgb(0, (byte)Math.Min(255, color.R * 4 / 5), (byte)Math.Min(255, color.G * 4 / 5), (byte)Math.Min(255, color.B * 4 / 5));
         }

         // A key swaps only the file name; the tint picked above is still passed on.
         if (particle is Key)
         {
            imageName = "Resources\\Key.jpeg";
         }

         return factory.CreateImageForFileNameColorized(imageName, color);
      }

      public override void Update()
      {
         // The base moves and rotates the canvas first; lines are then removed and redrawn on
         // every update while the particle is selected.
         base.Update();
         DeleteOldLines();
         if (Particle.IsSelected)
         {
            // Lines to the cursor show only when the state is Selected and no drag has started;
            // otherwise the connection preview is drawn.
            if (!(Particle.State is Selected) || (Particle.State as Selected).DragStarted)
            {
               ShowWouldConnectToLines();
            }
            else
            {
               ShowAboutToDragLines();
            }
         }
      }

      public override void Delete()
      {
         base.Delete();
         DeleteOldLines();
      }

      public override void StateChanged()
      {
         // Delete removes both the canvas and the lines; a renderable scheduled for delete stays
         // removed.
         Delete();
         if (!Renderable.ScheduledForDelete)
         {
            Image = GetImageForParticleType(Factory, Particle);
            // AdjustImage sizes the new image before it is wrapped in a fresh canvas.
            AdjustImage();
            SetCanvasContent(Image);
            Update();
         }
      }

      private void ShowAboutToDragLines()
      {
         // A thick black line with round start cap runs from the particle's body to the cursor,
         // above the image at z 10.
         _lines = new List<Line>();
         Line line = new Line();
         line.SetValue(Canvas.ZIndexProperty, 10);
         line.X1 = Particle.Body.Position.X;
         line.Y1 = Particle.Body.Position.Y;
         line.X2 = Engine.UserInputController.CursorPosition.X;
         line.Y2 = Engine.UserInputController.CursorPosition.Y;
         line.Stroke = BrushConstants.Black;
         line.StrokeThickness = 4;
         line.StrokeStartLineCap = PenLineCap.Round;
         _lines.Add(line);

         Factory.Canvas.Children.Add(line);
      }

      private void ShowWouldConnectToLines()
      {
         // Multiple draws one thin silver line from the particle to each candidate; Single draws
         // one thicker line between the two reported linkables, not through the particle; any
         // other result leaves _lines null.
         var testResult = Particle.ParticleConnectionTest();
         if (testResult.ResultType == ParticleConnectionTestResultType.Multiple)
         {
            _lines = new List<Line>();
            foreach (ILinkable linkable in testResult.WouldConnectTo)
            {
               Line line = new Line();
               line.SetValue(Canvas.ZIndexProperty, 3);
               line.X1 = Particle.Body.Position.X;
               line.Y1 = Particle.Body.Position.Y;
               line.X2 = linkable.Position.X;
               line.Y2 = linkable.Position.Y;
               line.Stroke = BrushConstants.Silver;
               _lines.Add(line);

               Factory.Canvas.Children.Add(line);
            }
         }
         else if (testResult.ResultType == ParticleConnectionTestResultType.Single)
         {
            _lines = new List<Line>();
            Line line = new Line();
            line.SetValue(Canvas.ZIndexProperty, 3);
            line.X1 = testResult.FirstLinkable.Position.X;
            line.Y1 = testResult.FirstLinkable.Position.Y;
            line.X2 = testResult.SecondLinkable.Position.X;
            line.Y2 = testResult.SecondLinkable.Position.Y;
            line.Stroke = BrushConstants.Silver;
            line.StrokeThickness = 2;
            _lines.Add(line);

            Factory.Canvas.Children.Add(line);
         }
      }

      private void DeleteOldLines()
      {
         if (_lines != null)
         {
            foreach (Line line in _lines)
            {
               Factory.Canvas.Children.Remove(line);
            }
            // Clearing the list makes a second call do nothing.
            _lines = null;
         }
      }

      private void AdjustImage()
      {
         float sizeModifier = 1;
         // A linked balloon takes the inflated size, which overrides any selection scaling.
         if (Particle is Balloon && Particle.IsLinked)
         {
            sizeModifier = InflatedBallonSizeFactor;
         }
         else
         {
            if (Particle.State is Selected)
            {
               if ((Particle.State as Selected).DragStarted)
               {
                  sizeModifier = SelectedDraggedParticle;
               }
               else
               {
                  sizeModifier = SelectedNonDraggedParticle;
               }
            }
         }

         // Diameter is twice the radius times the factor: radius 10, selected but not dragged,
         // gives 10 * 1.25 * 2 = 25.
         Image.Width = Particle.Radius * sizeModifier * 2;
         Image.Height = Particle.Radius * sizeModifier * 2;

         // The size changed, so the image is recentered on the origin.
         AdjustOffset();

         Image.SetValue(Canvas.ZIndexProperty, 4);
      }
   }
}
