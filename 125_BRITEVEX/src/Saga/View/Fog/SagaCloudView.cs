/*
 * Fog cloud control built from a scene file: on construction it picks one of four fog looks and a
 * random drift setup, and once IdleAnimation runs it moves back and forth each frame by an eased
 * tween. The constructor body reads _fogContainer, so that node must already be found by
 * InitializeComponents when the body runs. IdleAnimation subscribes Update to the frame pulse, and
 * StopAnamations must be called to unsubscribe it. The fade-out only hides the control.
 */
using System;
using Autofac;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.TinyTween;
using SF.Common.UI;
using System;
using SF.Common.UI.Controls.V3;
using Monosyne;
using Monosyne.Models;

namespace BRITEVEX.Saga.View.Fog
{
  [SceneResource(sceneName, ScreenConstructor.V3)]
  public class SagaCloudView : UIControlV3, ISagaCloudView
  {
    private const string sceneName = "Saga/Island/sceneFog.object";
    private static readonly Random SharedRandom = new Random();
    private Action _idleAnimation;
    private Action _fadeOutAnimation;
    private const float MovingVal = 0.2f;
    private float _duration = 1000;
    private int _dir = 0;
    private FloatTween _tween;
    private bool _direction;
    private double _randomVal;
    public ControlNode _fogContainer;

    public SagaCloudView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
    {
      Random rnd = SharedRandom;
      var randomBackground = rnd.Next(0,4);
      _fogContainer.PostStateMachineEvent("fog_" + randomBackground);
      // Next(0, 2) returns 0 or 1, so this gives -1 or +1.
      _dir = rnd.Next(0, 2) * 2 - 1;
      _tween = new FloatTween();
      // The drift axis is fixed here from the first sign: +1 moves along X and -1 moves along Y.
      // Later sign flips in Update do not change the axis.
      _direction = _dir > 0;
      // NextDouble is in [0, 1), so each cloud's tween lasts between 2000 and just under 2250, and
      // clouds do not move in step.
      _randomVal = rnd.NextDouble();
      _idleAnimation = () =>
      {
        StartTween();
        Game.FramePulse.FramePulsate += Update;
      };
      _fadeOutAnimation = () =>
      {
        Hidden = true;
      };
    }

    public Size Size => _fogContainer.BoundingRect.Size();

    public Action IdleAnimation => _idleAnimation;
    public Action FadeOutAnimation => _fadeOutAnimation;
    public TransformModel CloudTransformModel => _fogContainer.TransformModel;

    public void Update(float dt)
    {
      _duration -= dt;
      _tween.Update(dt);

      // The tween value is added to the position each frame rather than assigned, so the offset
      // builds up over the tween.
      if (_direction)
        _fogContainer.TransformModel.PositionX += _dir * _tween.CurrentValue;
      else
        _fogContainer.TransformModel.PositionY += _dir * _tween.CurrentValue;

      // When the tween completes, the sign flips and the tween restarts, which reverses the drift.
      if (_tween.State == TweenState.Complete)
      {
        _dir *= -1;
        StartTween();
      }
    }

    private void StartTween()
    {
      // Each run goes from -0.2 to +0.2. For example, _randomVal 0.4 gives a duration of 2000 +
      // 0.4 * 250 = 2100.
      _tween.Start(-MovingVal, MovingVal, (2000 + (float) _randomVal* 250), ScaleFuncs.QuadraticEaseInOut);
    }

    public void StopAnamations()
    {
      _tween.Stop();
      // Without this removal, the frame pulse keeps calling Update after the tween stops.
      Game.FramePulse.FramePulsate -= Update;
    }

    public void FogContainer_Fog0()
    {
      _fogContainer.PostStateMachineEvent("fog_0");
    }

    public void FogContainer_Fog1()
    {
      _fogContainer.PostStateMachineEvent("fog_1");
    }

    public void FogContainer_Fog2()
    {
      _fogContainer.PostStateMachineEvent("fog_2");
    }

    public void FogContainer_Fog3()
    {
      _fogContainer.PostStateMachineEvent("fog_3");
    }

    protected override void InitializeComponents()
    {
      // The node is looked up before base.InitializeComponents runs.
      _fogContainer = _sceneObject.FindById<ControlNode>("fogContainer");
      base.InitializeComponents();
    }
  }
}
