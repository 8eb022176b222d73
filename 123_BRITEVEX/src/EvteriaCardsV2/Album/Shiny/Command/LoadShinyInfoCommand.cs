/*
 * Exposes shiny info loading as a command: Execute forwards to the provider, which returns cached
 * info or fetches and builds it, and yields null when the server returns none.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Provider;

namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Command
{
    internal class LoadShinyInfoCommand : ILoadShinyInfoCommand
    {
        private IShinyInfoProvider _shinyInfoProvider;

        public LoadShinyInfoCommand(IShinyInfoProvider shinyInfoProvider)
        {
            _shinyInfoProvider = shinyInfoProvider;
        }
        
        public Task<ShinyInfo> Execute()
        {
            return _shinyInfoProvider.GetShinyInfo();
        }
    }
}
