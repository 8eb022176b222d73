/*
 * Loads ShinyInfo asynchronously as a parameterless command.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;


namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Command
{
    public interface ILoadShinyInfoCommand
    {
        Task<ShinyInfo> Execute();
    }
}
