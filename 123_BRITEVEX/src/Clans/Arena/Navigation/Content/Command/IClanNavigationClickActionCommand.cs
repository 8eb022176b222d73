/*
 * Declares a click action command tied to one navigation type that runs for a click model and
 * returns a controller result.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Navigation.Model;

namespace BRITEVEX.Clans.Arena.Navigation.Content.Command
{
    public interface IClanNavigationClickActionCommand
    {
        ClanNavigationType Type { get; }
        
        Task<ClanControllerResult> Execute(NavigationClickActionModel navigationClickActionModel);
    }
}
