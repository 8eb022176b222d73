/*
 * Wraps a scene-loaded text node so callers can move it, change its text and change its colour.
 * The node is looked up once in InitializeComponents, and the three setters use it without any
 * further check.
 */
namespace BRITEVEX.SocialLift.Room.View
{
  using Monosyne.Ext.Utils;
  using Monosyne.Scene.V3;
  using SF.Common.UI;
  using ContentSystem.Scenes;
  using Monosyne.Content;
  using Monosyne;

  [SceneResource("SocialLiftModule/FloorFeature/game/sceneText.object", ScreenConstructor.House, SceneVersion.V3)]
  public class DebugTextField : UIControlV3
  {
    public BitmapTextNode _infoTxt;

    public DebugTextField(ContainerNode rootNode, IHierarchicContentManager contentManager)
      : base(rootNode, contentManager) { }

    public void SetPosition(Vector2D position)
    {
      _sceneObject.TransformModel.Position = position;
    }

    public void SetText(string text)
    {
      _infoTxt.TextLineRenderer.Text = text;
    }

    public void SetTextColor(Color color)
    {
      _infoTxt.TransformModel.Color = color;
    }

    protected override void InitializeComponents()
    {
      // The label is looked up before base.InitializeComponents runs. SetText and SetTextColor
      // dereference _infoTxt directly, so they fail if "infoTxt" is not found in the scene.
      _infoTxt = _sceneObject.FindById<BitmapTextNode>("infoTxt");

      base.InitializeComponents();
    }
  }
}
