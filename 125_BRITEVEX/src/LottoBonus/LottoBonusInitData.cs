/*
 * Plain data holder for the lotto bonus setup: a special bonus base value, three multipliers, the
 * user's loyalty status and two display flags, all public mutable fields with no logic.
 */
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.LottoBonus
{
	public class LottoBonusInitData
	{
		public double SpecialBonusBaseValue;

		public double PrasMultiplier;
		public double SlotoClubMultiplier;
		public double TrsMultiplier;

        public LoyaltyStatus UserLoyaltyStatus;

        public bool IsStatusBoostActive;
        public bool IsInnerCircleIndicationActive;
    }
}
