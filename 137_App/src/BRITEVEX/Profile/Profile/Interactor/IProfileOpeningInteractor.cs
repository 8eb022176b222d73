using System;
using System.Threading.Tasks;
using BRITEVEX.Profile.API.Events.Params;

namespace BRITEVEX.Profile.Profile.Interactor
{
    /// <summary>Decides whether the profile editor is opened.</summary>
    public interface IProfileOpeningInteractor : IDisposable
    {
        Task<ProfileOpeningResult> GetResult(OpeningCondition condition);
    }
}
