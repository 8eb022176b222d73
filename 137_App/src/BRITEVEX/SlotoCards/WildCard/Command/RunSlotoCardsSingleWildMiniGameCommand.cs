using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.API.WildCard;

namespace BRITEVEX.SlotoCards.WildCard.Command
{
    /// <summary>
    /// Plays the one wild card game the mini-game service names: the legacy album hands it to SlotoCardsV2's wild card
    /// ("BRITEVEX.SlotoCardsV2"/"ShowWildCard"), as its machines notify controller does for the games a spin gave, in the
    /// controller's view context, with only that game selected of the player's wild card games; the task ends when that
    /// flow does.
    /// </summary>
    public class RunSlotoCardsSingleWildMiniGameCommand
    {
        private readonly GenericCommandProxy _commandProxy;

        public RunSlotoCardsSingleWildMiniGameCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }

        public Task Execute(ControllerBase controller, string gameId)
        {
            var context = new ShowWildCardContext(controller.ViewContext, WildCardPlayMode.SelectedGames, new[] { gameId });
            return _commandProxy.Execute("BRITEVEX.SlotoCardsV2", "ShowWildCard", context);
        }
    }
}
