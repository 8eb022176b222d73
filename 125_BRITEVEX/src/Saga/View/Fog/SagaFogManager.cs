/*
 * Builds and drives the fog over the current island. It maps grid cells to steps using the saved
 * step layout, then sets each cell's state by comparing current step statuses with the saved ones.
 * It creates one cloud view for each Shown or Disappearing cell. RunCloudsDisappearingAnimation
 * uses fade-out callbacks stored while the views are created, so it must run after the
 * InitializeFog task finishes. RemoveClouds stops every created view's animation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using SF.Common.TinyTween;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Storage;

namespace BRITEVEX.Saga.View.Fog
{
  public class SagaFogManager : ISagaFogManager
  {
    private readonly ISagaFogInitializer _fogInitializer;
    private readonly IUIFactory _uiFactory;
    private readonly ISagaCurrentIslandStorage _sagaCurrentIslandStorage;
    private Dictionary<string, List<SagaCloudViewModel>> _cloudsMap;
    private List<SagaCloudView> _clouds = new List<SagaCloudView>();

    public SagaFogManager(ISagaFogInitializer fogInitializer, IUIFactory uiFactory, ISagaCurrentIslandStorage sagaCurrentIslandStorage)
    {
      _fogInitializer = fogInitializer;
      _uiFactory = uiFactory;
      _sagaCurrentIslandStorage = sagaCurrentIslandStorage;
    }

    public Task<bool> InitializeFog(ISagaFogContentProvider fogContentProvider, float scaleCoefficient, CancellationToken stopToken)
    {
      var currentSteps = _sagaCurrentIslandStorage.GetCurrentIslandActiveModel().IslandModel.Steps;
      // With no saved island, the current steps also act as the previous ones. A Completed or Open
      // step then compares against its own status and its cells become Hidden, not Disappearing.
      var savedSteps = _sagaCurrentIslandStorage.GetCurrentIslandSavedModel().IslandModel != SagaIslandModel.Empty
        ? _sagaCurrentIslandStorage.GetCurrentIslandSavedModel().IslandModel.Steps
        : currentSteps;
      // The cells are laid out against the saved steps, while states use the current steps.
      _cloudsMap = _fogInitializer.CreateCloudsMap(savedSteps, fogContentProvider.FogHolder.BoundingRect.Size(), fogContentProvider.FogHolder.TransformModel.Position, fogContentProvider.StepsHolderPosition, scaleCoefficient);
      UpdateCloudStates(currentSteps, savedSteps);
      // Cells that are Hidden, Undefined, or belong to a step missing from currentSteps get no
      // view.
      var visibleCloudsModels = _cloudsMap.Values.SelectMany(clouds => clouds.Where(cloud => cloud.State == SagaCloudState.Shown || cloud.State == SagaCloudState.Disappearing)).ToList();
      var result = CreateAndAddCloudViews(fogContentProvider, visibleCloudsModels, stopToken);
      return result;
    }
    
    /// <summary>
    /// Views are created one after another, each awaited before the next. The field is replaced
    /// with a new list.
    /// </summary>
    private async Task<bool> CreateAndAddCloudViews(ISagaFogContentProvider fogContentProvider, List<SagaCloudViewModel> visibleCloudsModels, CancellationToken stopToken)
    {
      _clouds = new List<SagaCloudView>();
      foreach (var cloudModel in visibleCloudsModels)
      {
        var cloudView = await _uiFactory.CreateAndInitializeAsync<SagaCloudView>(stopToken);
        // On cancellation, the view just created is disposed and false is returned. Views added
        // earlier stay in the holder and in _clouds.
        if (stopToken.IsCancellationRequested)
        {
          (cloudView as System.IDisposable)?.Dispose();
          return false;
        }
        cloudView.CloudTransformModel.PositionX = cloudModel.PositionX;
        cloudView.CloudTransformModel.PositionY = cloudModel.PositionY;
        fogContentProvider.FogHolder.AddChild(cloudView);
        cloudView.IdleAnimation();
        _clouds.Add(cloudView);
        // Cells whose view was never created keep no fade-out callback.
        cloudModel.FadeOutAnimation = cloudView.FadeOutAnimation;
      }

      return true;
    }

    public void UpdateCloudStates(SagaStepModel[] currentSteps, SagaStepModel[] previousSteps)
    {
      foreach (var step in currentSteps)
      {
        // The previous status is Unknown when there are no previous steps or the step is not found
        // among them.
        var previousStatus = previousSteps.IsNullOrEmpty() ? SagaIslandStepStatus.Unknown : previousSteps.FirstOrDefault(s => s.StepId == step.StepId)?.Status ?? SagaIslandStepStatus.Unknown;
          
        if (_cloudsMap.ContainsKey(step.StepId))
          _cloudsMap[step.StepId].Each(cloud =>
          {
            // Hidden cells are never recomputed, so once a cell is hidden it stays hidden on later
            // calls.
            if (cloud.State == SagaCloudState.Hidden)
              return;
            cloud.State = GetCloudStateByStepStatus(step.Status, previousStatus, cloud.RightAboveStep);
          });
      }
    }
    
    public void RunCloudsDisappearingAnimation()
    {
      _cloudsMap.Values
        .SelectMany(clouds => clouds.Where(cloud => cloud.State == SagaCloudState.Disappearing))
        .Each(disappearingCloud =>
        {
          disappearingCloud.FadeOutAnimation();
        });
    }

    /// <summary>
    /// Example: a step that is Open now and was Locked before gives Disappearing. A Visible step
    /// with the cell right above it gives Hidden.
    /// </summary>
    private SagaCloudState GetCloudStateByStepStatus(SagaIslandStepStatus status, SagaIslandStepStatus previousStatus, bool rightOnStep)
    {
      switch (status)
      {
        case SagaIslandStepStatus.Unknown:
          return SagaCloudState.Undefined;

        case SagaIslandStepStatus.Locked:
          return SagaCloudState.Shown;

        case SagaIslandStepStatus.Visible:
          return rightOnStep ? SagaCloudState.Hidden : SagaCloudState.Shown;

        case SagaIslandStepStatus.Completed:
          return previousStatus == SagaIslandStepStatus.Locked
            ? SagaCloudState.Disappearing
            : SagaCloudState.Hidden;

        case SagaIslandStepStatus.Open:
          return previousStatus == SagaIslandStepStatus.Locked
            ? SagaCloudState.Disappearing
            : SagaCloudState.Hidden;

        default: 
          return SagaCloudState.Undefined;
      }
    }

    public void RemoveClouds()
    {
      _clouds.Each(c => c.StopAnamations());
      // After this call _clouds is null until CreateAndAddCloudViews assigns a new list.
      _clouds = null;
    }
  }
}
