/*
 * Opens the clan questions screen by creating a ClanQuestionController as a child of the given
 * controller, in a child view context, with parameters that carry the content holder and token
 * source.
 */
#region Using Directives
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.Arena.Questions.Controller;
using Monosyne;
#endregion

namespace BRITEVEX.Clans.Arena.Questions.Command
{
  public class ShowClanQuestionsCommand
  {
    readonly IControllerFactory _controllerFactory;
    readonly IOverlayFactory _overlayFactory;

    public ShowClanQuestionsCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
    {
      _controllerFactory = controllerFactory;
      _overlayFactory = overlayFactory;
    }

    /// <summary>
    /// By default contentHolder and tokenSource are null, and disposeToken is a default token that
    /// never cancels; all three are passed through unchanged.
    /// </summary>
    public Task Execute(ControllerBase controller, ContainerNode contentHolder = null,
      CancellationToken disposeToken = new CancellationToken(), CancellationTokenSource tokenSource = null)
    {
      var parameters = new ClanQuestionsControllerParameters(contentHolder, tokenSource);

      // The controller is created through the given controller, using the injected factories, with
      // Unit as its result type.
      return controller
        .CreateAndAddController<ClanQuestionController, ClanQuestionsControllerParameters, Unit>(_controllerFactory,
          _overlayFactory, parameters, viewContext: controller.ViewContext.CreateChild(), disposeToken: disposeToken);
    }
  }
}
