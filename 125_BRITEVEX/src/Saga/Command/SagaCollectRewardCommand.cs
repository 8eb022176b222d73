/*
 * Opens the saga collect reward popup as a child controller of the given parent, passing the step
 * and the single SKU key "saga_dynamic_skus", and turns the popup's result into a bool. Both the
 * run and its continuation use the parent's stop token.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Saga.Controller;
using BRITEVEX.Saga.Model;

namespace BRITEVEX.Saga.Command {
  public class SagaCollectRewardCommand {
    private readonly IControllerRunner _controllerRunner;
    private readonly IObservableViewContext _observableViewContext;

    public SagaCollectRewardCommand(IControllerRunner controllerRunner, IObservableViewContext observableViewContext) {
      _controllerRunner = controllerRunner;
      _observableViewContext = observableViewContext;
    }

    public Task<bool> Execute(IControllerBase parent, SagaStepModel stepModel) =>
      Observable.FromAsync(() => StartCollect(parent, stepModel))
        .Then(ProcessCollectResult, parent.StopToken);

    /// <summary>
    /// The view context is read from the observable view context at the moment the popup starts.
    /// </summary>
    private Task<SagaPopupResult> StartCollect(IControllerBase parent, SagaStepModel stepModel) =>
      _controllerRunner.Run<SagaCollectRewardController, SagaCollectRewardControllerParams, SagaPopupResult>(parent,
        new SagaCollectRewardControllerParams(stepModel, new[] { "saga_dynamic_skus" }),
        null,
        null,
        _observableViewContext.ViewContext,
        parent.StopToken);

    /// <summary>
    /// Every SagaPopupResult except Error maps to true.
    /// </summary>
    private Task<bool> ProcessCollectResult(SagaPopupResult result) => Task.FromResult(result != SagaPopupResult.Error);
  }

}
