/*
 * Asks the Profile module, through the generic command proxy, to open a user profile in a child
 * view context, and casts the reply to ProfileOpeningResult. If the controller died while waiting,
 * it returns None and shows nothing. If the reply itself is None, an oops popup is shown before
 * None is returned.
 */
#region Using Directives
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using Microsoft.Xna.Framework;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Events.Responses;
using BRITEVEX.EventBusExtensions.Commands;
using SF.Common.Concurrent.Ext;
#endregion

namespace BRITEVEX.Clans.Arena.Profile.Command
{
  public class OpenUserProfileCommand
  {
    readonly GenericCommandProxy _commandProxy;
    readonly OpenOopsPopupCommand _openOopsPopupCommand;

    public OpenUserProfileCommand(GenericCommandProxy commandProxy, OpenOopsPopupCommand openOopsPopupCommand)
    {
      _commandProxy = commandProxy;
      _openOopsPopupCommand = openOopsPopupCommand;
    }

    public async Task<ProfileOpeningResult> Execute(ControllerBase controller, OpeningCondition openingCondition)
    {
      // The target module and command are addressed by name, and the reply is cast to the result
      // enum below.
      var hash = await _commandProxy.Execute("BRITEVEX.Profile", "OpenProfile",
        new ProfileOpeningParams(
          controller.ViewContext.CreateChild(),
          new ProfileOpeningCondition(openingCondition)));
        
      // This check comes after the await because the controller may have been disposed while the
      // profile request was pending.
      if (!controller.IsAlive())
      {
        return ProfileOpeningResult.None;
      }

      var result = (ProfileOpeningResult) hash;
      if (result == ProfileOpeningResult.None)
      {
        await _openOopsPopupCommand.Execute(controller);
      }

      return result;
    }
  }
}
