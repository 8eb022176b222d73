// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.MiniGameRestoreStatePredicate is used here but not held by this program.
// A bonus the server answers as restored resumes its round (MiniGameNewEngineAdapter, RequestNewEngineBonusPreloaderStrategy,
// MiniGameBase: ResponseExtensions.GetState's BonusState.Restored).
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.MinigameCore.Contracts;

namespace BRITEVEX.GameNRE.Model
{
    public partial class MiniGameRestoreStatePredicate : IMiniGameStatePredicate<CommonResponse>
    {
        public bool Evaluate(CommonResponse response) => response.GetState() == BonusState.Restored;
    }
}
