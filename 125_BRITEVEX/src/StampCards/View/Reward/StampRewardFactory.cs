/*
 * Builds the coin view and one stamp view per slot for the stamp reward, awaiting each creation
 * through the UI factory one at a time. Each slot gets a golden view where its type is Golden and
 * a regular view otherwise. If the token is cancelled, the result is an empty set with a null coin
 * and zero filled stamps rather than a partial set.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.StampCards.Api;
using System.Linq;

namespace BRITEVEX.StampCards.View.Reward
{
    public class StampRewardFactory
    {
        private readonly IUIFactory _uiFactory;

        public StampRewardFactory(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public async Task<StampRewardStampsParameters> CreateStampViews(int stampCount, int filledStamps, StampType[] stampTypes, CancellationToken token)
        {
            var coin = await _uiFactory.CreateAndInitializeAsync<StampRewardCoinView>(token);

            if (token.IsCancellationRequested)
            {
                return new StampRewardStampsParameters(new IStampRewardStampItemView[0], null, 0, stampTypes);
            }

            var stamps = new IStampRewardStampItemView[stampCount];

            for (var i = 0; i < stampCount; i++)
            {
                if (token.IsCancellationRequested)
                {
                    break;
                }
                // Slots beyond the length of stampTypes become regular stamps. For example,
                // stampCount 6 with 4 types makes slots 4 and 5 regular.
                if (i < stampTypes.Length && stampTypes[i] == StampType.Golden)
                {
                    var goldenStamp = await _uiFactory.CreateAndInitializeAsync<StampRewardGoldenStampItemView>(token);

                    stamps[i] = goldenStamp;
                }
                else
                {
                    var stamp = await _uiFactory.CreateAndInitializeAsync<StampRewardStampItemView>(token);

                    stamps[i] = stamp;
                }
            }

            // A break out of the loop leaves later slots null, so a cancelled run returns the
            // empty set instead of that partly filled array.
            return token.IsCancellationRequested
                ? new StampRewardStampsParameters(new IStampRewardStampItemView[0], null, 0, stampTypes)
                : new StampRewardStampsParameters(stamps.ToArray(), coin, filledStamps, stampTypes);
        }
    }
}
