/*
 * Declares the wheel popup preparation step: given the launch source, chapter data and an optional
 * asset id, it prepares the view and reports success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AdventuresJackpot.Contracts;
using BRITEVEX.AdventuresJackpot.View.Interface;
using BRITEVEX.AdventuresJackpot.API.Enum ;

namespace BRITEVEX.AdventuresJackpot.Command
{
    public interface IAdventuresJackpotCustomizeWheelCommand
    {
        Task<bool> Execute(LaunchSource launchSource, AdventuresSelectedChapterData data, string assetId,
            IAdventuresJackpotWheelMiniGamePopup view, CancellationToken token);
    }
}
