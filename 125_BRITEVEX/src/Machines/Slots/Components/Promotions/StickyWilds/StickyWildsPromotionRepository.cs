/*
 * Holds the pay-table ids of the icons that make up the sticky wilds promotion; the promotion
 * counts as enabled exactly when at least one id is held.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds
{
    public class StickyWildsPromotionRepository : IPromotionRepository
    {
        private const string StickyWildPromoIconNames = "Sticky Wild";

        public bool PromoEnabled
        { 
            get
            {
                return StickyPromoIconIndexes.Count != 0;
            }
        }

        public List<int> StickyPromoIconIndexes = new List<int>();
        protected List<string> StickyPromoIconNames = new List<string>();

        /// <summary>
        /// Each name is looked up in the pay table and the id of a match is appended. Names with no
        /// icon are skipped, and a null pay table adds nothing.
        /// </summary>
        public void Initialize(StartGameResponseEx response)
        {
            SetStickyPromoIconNames();

            if (response.PayTable != null)
            {
                foreach (string name in StickyPromoIconNames)
                {
                    var icon = PromotionsExtensions.GetIconByName(response.PayTable, name);
                    if (icon != null)
                    {
                        StickyPromoIconIndexes.Add(icon.id);
                    }
                }
            }
        }

        public void SetResponse(SpinResponseEx response)
        {
            //nothing to do here
        }

        /// <summary>
        /// Subclasses override this to add other icon names to look up.
        /// </summary>
        protected virtual void SetStickyPromoIconNames()
        {
            StickyPromoIconNames.Add(StickyWildPromoIconNames);
        }
    }
}
