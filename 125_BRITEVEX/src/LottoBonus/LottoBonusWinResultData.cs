using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Settings;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.LottoBonus
{
    /// <summary>
    /// Результат вычисления и применения всех множителей, выигрышей и тд.
    /// </summary>
    public struct LottoBonusWinResultData
    {
        /// <summary>
        /// Величина бонусного приза.
        /// </summary>
        public double SpecialBonusBaseValue;

        /// <summary>
        /// Размер выигрыша спецприза в монетах.
        /// </summary>
        public double SpecialBonusFullValue;

        /// <summary>
        /// Общий множитель.
        /// </summary>
        public double Multiplier;

        /// <summary>
        /// Итоговый выигрыш с учетом множителей (то, что попадет на баланс).
        /// </summary>
        public double MultipliedBonusValue;

        /// <summary>
        /// Итоговое значение trs бонуса.
        /// </summary>
        public double TrsBonusValue;

        /// <summary>
        /// Бонус по статусу в слотоклубе.
        /// </summary>
        public double SlotoClubMultiplier;

        /// <summary>
        /// Сумма бонуса по статусу в слотоклубе.
        /// </summary>
        public double SlotoClubWinValue;

        /// <summary>
        /// Бонус по статусу в программе лояльности.
        /// </summary>
        public double TrsMultiplier;

        /// <summary>
        /// Бонус по статусу в программе лояльности.
        /// </summary>
        public double PrasMultiplier;

        /// <summary>
        /// Сумма бонуса по статусу в программе лояльности.
        /// </summary>
        public double PrasWinValue;

        /// <summary>
        /// Статус игрока в программе лояльности.
        /// </summary>
        public LoyaltyStatus UserLoyaltyStatus;

        /// <summary>
        /// Список выигравших шариков.
        /// </summary>
        public LottoBonusBallModel[] WinBalls;

        /// <summary>
        /// Флаг, указывающий на то, активирован ли бонус ускорения статуса после бонуса.
        /// </summary>
        public bool IsStatusBoostActive;

        /// <summary>
        /// Флаг, указывающий на то, активна ли индикация Inner Circle.
        /// </summary>
        public bool IsInnerCircleIndicationActive;
    }
}
