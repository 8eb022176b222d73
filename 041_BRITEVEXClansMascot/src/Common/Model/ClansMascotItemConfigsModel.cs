/*
 * Pairs one milestone number with the item id configured for it, as read by the challenge and info
 * models.
 */
namespace BRITEVEX.ClansMascot.Common.Model
{
    public class ClansMascotItemConfigsModel
    {
        public int MilestoneId { get; }
        public string ItemId { get; }
        
        public ClansMascotItemConfigsModel(int milestoneId, string itemId)
        {
            MilestoneId = milestoneId;
            ItemId = itemId;
        }

        /// <summary>
        /// Placeholder with milestone 0 and an empty item id.
        /// </summary>
        public static ClansMascotItemConfigsModel Empty = new ClansMascotItemConfigsModel(0, string.Empty);
    }
}
