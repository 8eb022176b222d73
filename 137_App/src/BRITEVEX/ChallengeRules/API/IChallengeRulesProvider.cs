using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ChallengeRules.API
{
    /// <summary>The rules text of a challenge, from its description templates; empty when it has none.</summary>
    public interface IChallengeRulesProvider
    {
        Task<string> Get(ChallengeRulesModel model, CancellationToken token);

        /// <summary>As Get, with "{0}" where the target goes.</summary>
        Task<string> GetWithTargetPlaceHolder(ChallengeRulesModel model, CancellationToken token);
    }
}
