using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using ReelsEngine.Engine.Feature;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameSharing.API.Model;

namespace BRITEVEX.Machines.Networking.Model
{
    /// <summary>
    /// Данные мини-игры, которые можно получить после запроса
    /// </summary>
    public class SpinMiniGameWinResponse
    {
        /// <summary>
        /// "Сырой" ответ от сервера. По нему можно определить, какой ответ мы получили на самом деле
        /// </summary>
        public object RawResponse;

        /// <summary>
        /// Массив начислений, из которых выбирается приз
        /// </summary>
        public double[] PossibleWins;

        /// <summary>
        /// Массив данных о фриспинах, выигранных с Bucks
        /// </summary>
        public ScatterFeature[] ScatterFeatures;

        /// <summary>
        /// Результаты мини-игры
        /// </summary>
        public NreFeaturesTrigger[] MiniGameResults;

        /// <summary>
        /// Состояния фич, которые нужно обновить
        /// </summary>
        public NreFeatureState[] FeatureStates;

        /// <summary>
        /// Информация об игроке после выигрыша.
        /// </summary>
        public UserStatus UserStatus;

        /// <summary>
        /// Количество выигранных фриспинов
        /// </summary>
        public int WinFreeSpinsCount;

        /// <summary>
        /// Множитель выигранных фриспинов
        /// </summary>
        public int WinFreeSpinsMultiplier;

        /// <summary>
        /// Была ли выиграна бонус-игра
        /// </summary>
        public bool BonusGameWon;

        /// <summary>
        /// Призовой фонд прогрессива
        /// </summary>
        public double ProgressivePrizePool;

        /// <summary>
        /// Множитель прогрессива, с которым будет начислен выигрыш
        /// </summary>
        public double ProgressiveMultiplier;

        /// <summary>
        /// Общее количество фриспинов
        /// </summary>
        public int TotalFreeSpinCount;

        /// <summary>
        /// Режим, в котором разыгрываются фриспины
        /// </summary>
        public int FreeSpinModeId;

        /// <summary>
        /// Тип выигрыша
        /// </summary>
        public WinType WinType;

        /// <summary>
        /// Множитель выигрываемой ставки
        /// </summary>
        public int WinBetMultiplier;

        /// <summary>
        /// Выбор игрока
        /// </summary>
        public int Choose;
        
        /// <summary>
        /// Выигрышные комбинации
        /// </summary>
        public string[] WinTypes;
        
        /// <summary>
        /// Сумма выигрыша бонус игры.
        /// </summary>
        public double BonusWinSum;

        /// <summary>
        /// Начальная сумма выигрыша фриспинов.
        /// </summary>
        public double InitialFsWinAmount;
    }
}
