/*
 * Scene node that draws a list of reel icons that it does not own as children. Each frame it sorts
 * them by an optional comparer, moves each icon to its stored position and updates it against this
 * node's transform, then draws it. On deinitialize it deinitializes every icon that is a
 * GameComponent.
 */
namespace BRITEVEX.Machines.UI {
  using System.Collections.Generic;

  using Monosyne;
  using Monosyne.Components;
  using Monosyne.Graphics;
  using Monosyne.Models;
  using Monosyne.Scene.V3;

  using global::ReelsEngine;
  using global::BRITEVEX.ReelsEngine;
  using IconsInfo = global::BRITEVEX.ReelsEngine.IconsInfo;

  using SlotEngine;

  public class IconsSceneObject : ControlNode, IReelsIconsObject {
    protected ColorCorrectionModel imageModel;

    /// <summary>
    /// The game's time object is captured once, and the same reference is passed to each icon
    /// update.
    /// </summary>
    private GameTime _time;

    public IconsSceneObject(Game game)
      : base(game) {
      imageModel = new ColorCorrectionModel();
      imageModel.CalculateWorldParams();

      DrawableIcons = new List<IconsInfo>();

      _time = game.GameTime;
    }

    public IComparer<IconsInfo> IconDrawOrderComparer { get; set; }
    public List<IconsInfo> DrawableIcons { get; set; }

    public override void Draw(RenderContext renderContext) {
      if (DrawableIcons == null)
        return;

      // The sort is in place, so the caller's list order changes every frame. Without a comparer,
      // icons draw in list order.
      if (IconDrawOrderComparer != null)
        DrawableIcons.Sort(IconDrawOrderComparer);

      int iconsCount = DrawableIcons.Count;
      for (int i = 0; i < iconsCount; ++i) {
        // The cast throws if an icon isn't an AbstractNode. Null icons are skipped.
        AbstractNode node = (AbstractNode)DrawableIcons[i].Icon;
        if (node != null) {
          AbstractNode iconSceneNode = node;
          iconSceneNode.TransformModel.Position = DrawableIcons[i].Position;
          // Updating after setting the position lets the icon compute its world transform under
          // this node before drawing.
          iconSceneNode.Update(_time, TransformModel, EmptyModelCollection);

          iconSceneNode.Draw(renderContext);
        }
      }
    }

    protected override void OnDeinitialize() {
      base.OnDeinitialize();

      int iconsCount = DrawableIcons.Count;
      for (int i = 0; i < iconsCount; ++i) {
        // Icons that aren't GameComponents are left as they are.
        GameComponent iconComponent = DrawableIcons[i].Icon as GameComponent;
        if (iconComponent != null) {
          iconComponent.Deinitialize();
        }
      }
    }
  }
}
