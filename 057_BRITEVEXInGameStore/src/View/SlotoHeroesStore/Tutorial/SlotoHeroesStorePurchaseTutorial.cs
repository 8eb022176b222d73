/*
 * Scene view for a tutorial step that shows a tooltip with a hand pointer, driving both through
 * the tooltip's state machine. InitializeComponents finds the nodes. Show and Hide post the show
 * and hide states and return the tasks for those transitions. The hand pointer is the only node
 * reported as clickable.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.InGameStore.View.SlotoHeroesStore.Tutorial
{
  [SceneResource("SlotoHeroes/Tutorial/step_4_scene@.object", ScreenConstructor.Base, SceneVersion.Ps)]
  public class SlotoHeroesStorePurchaseTutorial : TutorialViewBase, IClickableTutorial
  {
    public ControlNode _ftue_tooltip;
    public WidgetNode _handPointer;

    public SlotoHeroesStorePurchaseTutorial(ContainerNode rootNode, IHierarchicContentManager contentManager)
      : base(rootNode, contentManager)
    {
    }

    public override Type EventType
    {
      get
      {
        return typeof (TouchEvent);
      }
    }

    public override float FadeCoefficient
    {
      get
      {
        return 0.001f;
      }
    }

    public WidgetNode[] ClickableNodes
    {
      get
      {
        return new WidgetNode[]
        {
          this._handPointer
        };
      }
    }

    public override System.Threading.Tasks.Task Show()
    {
      // A new CancellationToken cannot be cancelled, so this call is never cancelled.
      return this._ftue_tooltip.PostStateMachineEventAsync("show",new System.Threading.CancellationToken());
    }

    public override System.Threading.Tasks.Task Hide()
    {
      return this._ftue_tooltip.PostStateMachineEventAsync("hide", new System.Threading.CancellationToken());
    }

    public void Ftue_tooltip_Default()
    {
      this._ftue_tooltip.PostStateMachineEvent("default");
    }

    public void Ftue_tooltip_Show()
    {
      this._ftue_tooltip.PostStateMachineEvent("show");
    }

    public void Ftue_tooltip_Static()
    {
      this._ftue_tooltip.PostStateMachineEvent("static");
    }

    public void Ftue_tooltip_Hide()
    {
      this._ftue_tooltip.PostStateMachineEvent("hide");
    }

    protected override void InitializeComponents()
    {
      this._ftue_tooltip = this._sceneObject.FindById<ControlNode>("ftue_tooltip");
      // The hand pointer is searched for inside the tooltip, so the tooltip has to be found first.
      // Both are set before base.InitializeComponents runs.
      this._handPointer = this._ftue_tooltip.FindById<WidgetNode>("handPointer");
      base.InitializeComponents();
    }

  }
}
