/*
 * Holds a challenge id together with its milestone-to-item configs. It can look up the item for a
 * milestone and offers a shared empty instance.
 */
using System.Linq;

namespace BRITEVEX.ClansMascot.Common.Model
{
    public class ClansMascotChallengeModel
    {
        public string ChallengeId { get; }
        public ClansMascotItemConfigsModel[] ItemConfigsModel { get; }
        
        public ClansMascotChallengeModel(string challengeId, ClansMascotItemConfigsModel[] itemConfigsModel)
        {
            ChallengeId = challengeId;
            ItemConfigsModel = itemConfigsModel;
        }
        
        /// <summary>
        /// Takes the first config whose MilestoneId matches, so later duplicates are ignored, and
        /// returns an empty string when none matches; a null ItemConfigsModel makes FirstOrDefault
        /// throw.
        /// </summary>
        public string GetItemId(int milestoneId)
        {
            var itemConfigsModel = ItemConfigsModel.FirstOrDefault(model => model.MilestoneId == milestoneId);
            
            if (itemConfigsModel != null)
            {
                return itemConfigsModel.ItemId;
            }

            return string.Empty;
        }

        /// <summary>
        /// Shared placeholder with an empty id and no configs, so GetItemId on it returns an empty
        /// string.
        /// </summary>
        public static readonly ClansMascotChallengeModel Empty = new ClansMascotChallengeModel(string.Empty, new ClansMascotItemConfigsModel[]{});
    }
}
