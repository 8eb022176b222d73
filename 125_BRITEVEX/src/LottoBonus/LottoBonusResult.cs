/*
 * Outcome of a lotto bonus: the public constructor marks success and stores ball models and value,
 * while the shared Nothing instance keeps IsSuccess false, null ball models and a zero value.
 */
using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Settings;

namespace BRITEVEX.LottoBonus
{
    public class LottoBonusResult
    {
		public readonly bool IsSuccess;

        public readonly LottoBonusBallModel[] BallModels;
        public readonly double BonusValue;

		private LottoBonusResult() { }

        public LottoBonusResult(LottoBonusBallModel[] ballModels, double bonusValue)
        {
			IsSuccess = true;
            BallModels = ballModels;
            BonusValue = bonusValue;
        }

		public static LottoBonusResult Nothing = new LottoBonusResult();
    }
}
