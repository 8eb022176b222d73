/*
 * RefreshPiggyBank fetches the piggy DTO, rebuilds Data as a new two-piggy model (with the cap
 * applied when the PiggyBankCap segment flag is on), and compares the main piggy before and after
 * to raise FullStateChanged and GoalReached. The popup flag lives here: MarkPiggyBankPopupShown
 * sets it, and a refresh overwrites it when the server sends a value. Payment tokens are fetched
 * with a fixed number of attempts.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.PiggyBank.Api;
using BRITEVEX.PiggyBank.API.Model;
using BRITEVEX.PiggyBank.API.Service;
using BRITEVEX.PiggyBank.Model.Builder;
using BRITEVEX.Segmentation.API;
using SF.Common.UI;

namespace BRITEVEX.PiggyBank.Service
{
    /// <summary>
    /// The player's piggies as the game server's piggy bank endpoint last told them; tells when the main piggy
    /// fills up or reaches its goal.
    /// </summary>
    public class PiggyBankService : IPiggyBankService
    {
        private const int TokenAttempts = 3;

        private readonly IPiggyBankApi _api;
        private readonly IFeatureProvider _featureProvider;
        private bool _popupShown;

        public PiggyBankService(IPiggyBankApi api, IFeatureProvider featureProvider)
        {
            _api = api;
            _featureProvider = featureProvider;
        }

        public TwoPiggiesModel Data { get; private set; }

        public bool IsPiggyBankFull => Data?.GetModel(PiggyType.Cash)?.IsFull ?? false;

        public bool IsPiggyBankPopupShown => _popupShown;

        public event Action<bool> FullStateChanged;

        public event Action<double> GoalReached;

        public async Task RefreshPiggyBank()
        {
            var dto = await _api.GetPiggyBank();
            // A null answer leaves Data, the popup flag and both events untouched.
            if (dto == null)
                return;

            // Both values are captured before Data is replaced. While Data is null, wasFull is
            // false and before is null.
            var wasFull = IsPiggyBankFull;
            var before = Data?.GetModel(PiggyType.Cash);
            Data = PiggyBankModelBuilder.BuildTwoPiggiesModel(dto, _featureProvider.IsSegmentIdEnabled(GameFeature.PiggyBankCap));
            // The server's value wins whenever the first piggy is present, so a refresh can turn a
            // local mark back to false.
            _popupShown = dto.firstPiggy?.isPiggyBankPopupShown ?? _popupShown;

            if (wasFull != IsPiggyBankFull)
                FullStateChanged?.Invoke(IsPiggyBankFull);

            var main = Data.GetModel(PiggyType.Cash);
            // Example: goal 100, balance 80 before and 120 now raises the event once. The next
            // refresh, at 130, has before at 120 ≥ 100 and stays silent. On the first refresh, a
            // balance already at the goal raises it.
            if (main != null && main.Goal > 0 && main.Balance >= main.Goal && (before == null || before.Balance < main.Goal))
                GoalReached?.Invoke(main.Goal);
        }

        public void MarkPiggyBankPopupShown() => _popupShown = true;

        public async Task<string> GetPiggyBankPaymentTokenWithRetry(IViewContext viewContext, CancellationToken cancellationToken)
        {
            // Cancellation is checked only before each attempt, and the token is not passed to the
            // API call.
            for (var attempt = 0; attempt < TokenAttempts && !cancellationToken.IsCancellationRequested; attempt++)
            {
                // A null or empty token counts as a failed attempt and retries at once. Exceptions
                // are swallowed on the first two attempts, but the filter lets one on the last
                // attempt propagate instead of returning empty.
                try
                {
                    var response = await _api.GetPiggyBankPaymentToken();
                    if (!string.IsNullOrEmpty(response?.token))
                        return response.token;
                }
                catch (Exception) when (attempt < TokenAttempts - 1)
                {
                }
            }
            // Reached when every attempt gave no token or cancellation stopped the loop.
            return string.Empty;
        }
    }
}
