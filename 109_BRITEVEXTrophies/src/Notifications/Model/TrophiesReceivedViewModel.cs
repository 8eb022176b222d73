/*
 * Plain data for one received trophy notification, filled by the received interactor and read by
 * the popup presenter; Rewards starts as an empty list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Trophies.Api.Model;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Reward;

namespace BRITEVEX.Trophies.Notifications.Model
{
    public class TrophiesReceivedViewModel
    {
        public string TrophyGroup;

        public int TrophyIndex;

        public string IconUrl;

        public TrophiesType Type;

        public string Title;

        public int CurrentSpinBalance;

        public List<TrophiesRewardSku> Rewards = new List<TrophiesRewardSku>();

        /// <summary>
        /// The interactor sets this to false for every pending item when it is disposed.
        /// </summary>
        public TaskCompletionSource<bool> Handle;

    }
}
