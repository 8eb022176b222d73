using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Features;

namespace BRITEVEX.Machines.Networking.Model
{
    /// <summary>
    /// Класс-обёртка для Бакса, для выбрасывания призового
    /// </summary>
    public class ScatterFeature
    {
        /// <summary>
        /// Field meanings are not documented in this model.
        /// </summary>
        public int Id;
        public int FreeSpins;
        public int BetMultiplier;
        public int FreeSpinsMultiplier;
        public double ProgressiveMultiplier;
        public bool Bonus;
        public ScatterFeaturePrize[] Prizes;
    }

    /// <summary>
    /// Еще один класс-обёртка для Бакса, для выбрасывания призового
    /// </summary>
    public class ScatterFeaturePrize
    {
        public ScatterPrizeWinType WinType;
        public double Value;
    }

    /// <summary>
    /// Тип призового на Баксе
    /// </summary>
    public class ScatterPrizeWinType
    {
        public int Id;
    }
}
