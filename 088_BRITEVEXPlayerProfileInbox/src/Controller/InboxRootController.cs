/*
 * Starts the inbox feature by creating an icon model update controller on start and adding it as a
 * child; the other lifecycle steps are empty.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.PlayerProfile.Inbox.Controller
{
  public class InboxRootController : ControllerBase
  {
    private readonly IControllerFactory _controllerFactory;
    
    public InboxRootController(IControllerFactory controllerFactory)
    {
      _controllerFactory = controllerFactory;
    }
    
    protected override void OnInitialize()
    {
    }

    protected override void OnStart()
    {
      // Created in OnStart, so the child exists only once this controller has started.
      var modelUpdateController = _controllerFactory.CreateEx<IconModelUpdateController>().Build();
      AddController(modelUpdateController);
    }

    protected override void OnStop()
    {
    }

    protected override void OnDispose()
    {
    }
  }
}
