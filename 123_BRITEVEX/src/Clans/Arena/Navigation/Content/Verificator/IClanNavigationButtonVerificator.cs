/*
 * Declares a check for one navigation type that decides asynchronously whether its button is
 * available for the given main data.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;

namespace BRITEVEX.Clans.Arena.Navigation.Content.Verificator
{
    public interface IClanNavigationButtonVerificator
    {
        ClanNavigationType Type { get; }
        
        Task<bool> IsAvailable(ClanNavigationMainData mainData);
    }
}
