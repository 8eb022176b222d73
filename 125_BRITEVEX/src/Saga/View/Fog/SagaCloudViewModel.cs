/*
 * Data for one fog cell: its position, whether it sits over its step, its state and its fade-out
 * callback.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Saga.View.Island;

namespace BRITEVEX.Saga.View.Fog
{
  public class SagaCloudViewModel
  {
    public int PositionX;
    public int PositionY;
    public bool RightAboveStep;
    public SagaCloudState State;
    public Action FadeOutAnimation;
  }
}
