using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.Model
{
    /// <summary>
    /// Класс данных описывающих информацию по одному барабану Scatter Bucks
    /// </summary>
    public class ScatterBucksReelInfo
    {
        /// <summary>
        /// Id иконки являющейся Scatter
        /// </summary>
        public int IconId;

        /// <summary>
        /// Множители выпавшие на Scatter
        /// </summary>
        public double[] Multipliers;

        /// <summary>
        /// Типы множителей
        /// </summary>
        public int[] MultipliersTypes;

        /// <summary>
        /// Id барабана на котором сработали скаттеры
        /// </summary>
        public int ReelId;
    }
}
