/*
 * Extends the base spin response with many parsed fields and a set of sub-models. Each sub-model
 * receives this response at construction and exposes an interface over it. The models are created
 * in the constructor, before any field is filled. Initialization then updates the spin, jackpot,
 * respin and sticky-icon models from the previous spin and the start-game response.
 * InitializateSpinResponse does the same without the jackpot step. The two ProgressiveModel
 * instances differ only in the key string they are given.
 */
using System.Collections.Generic;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.Machines.Networking.ExtensionModels;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Interfaces;
using BRITEVEX.Machines.Networking.Model.Interface;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using SpinRespose = ReelsEngine.BaseGame.ReelNetAPI.SpinResponse;

namespace BRITEVEX.Machines.Networking.Model
{
    /// <summary>
    /// Класс-расширение для ответа Спина. Хранит множество различных данных, во многом дублируя таковые из FeaturesTrigger
    /// </summary>
    public class SpinResponseEx : SpinRespose, ISpinResponse
    {
        public object RawResponse;
        public object MaasRawResponse;
        public int TotalFreeSpins;
        public int TotalFreeSpinSessions;
        public int AccumulatedFreeSpinsAmount;
        public int GiftFreeSpins;
        public double WinAmount;
        public double FreeSpinsAmount;
        public int FreeSpinsWon;
        public double RegularFreeSpinsAmount;           // Сумма выигрыша в регулярном режиме
        public double InitialFsWinAmount;
        public double InitialReSpinWinAmount;           // Сумма выигрыша против которой ставится респин. Присутствует только в респине
        public int MinigameId;                     
        public double MinigamePoolSize;
        public string ScatterType;                // Тип бакса
        public string PayingScatterType;          // Тип бакса, который выпал на барабане
        public int FreeSpinsMultiplier;  // Множитель бакса
        public int IncreasingFreeSpinMultiplier;
        public double RandomEventMultiplier;
        public bool Bonus;
        public int BonusChoosenRoom;    // Комната выбранная в бонус игре
        public int BonusNumber;         // Номер выбранной комнаты по порядку
        public int RespinCount;         // Кол-во доступных респинов
        /// <summary>
        /// Reassigned as a whole by ResponseModifier: set to an empty array on a sticky reset and
        /// to the coin-grab data when that data is present.
        /// </summary>
        public object[] RestoredIconsIndexes;
        public bool IsCollapsing;
        public double CollapsingWinAmount;
        public NreCollapsedIcon[]  PreviousCollapsedIcons;
        public NreProgressiveState[] ProgressiveStates;
        public NreSuperStacks[] SuperStacks;
        /// <summary>
        /// Данные о коэффициентах выигрыша для иконок. Формат - {Иконка, коэффициент за 3 иконки, ..., коэффициент за 5 иконок}
        /// </summary>
        public NrePayTable[] PayTable;
        public Bet Bet;
        public UserStatus UserStatus;
        public WinType WinType;
        public bool RandomWilds;
        public int FreeSpinModeId; // Модификатор поведения для фриспинов
        public int SurpriseType;   // Идентификатор типа сюрприза
        public bool RandomFreeSpins;
        public bool Scatter;
        public string ClientGuid;
        /// <summary>
        /// Триггеры фич, полученные от сервера
        /// </summary>
        public NreFeaturesTrigger[] FeaturesTrigger;
        /// <summary>
        /// Фича-стэйты, полученные из ответа сервера (из [ResponseFeaturesState]["FeatureStates"])
        /// </summary>
        public NreFeatureState[] FeatureStates;
        public List<System.Collections.Generic.List<int>> ExtraIconsStatus;
        public int[] GameFieldsIds;

        /// <summary>
        /// Declared with new, so it hides the base member of the same name: code that holds the
        /// object as SpinRespose reads the base member, not this list.
        /// </summary>
        public new IReadOnlyList<ReelLinePositionIconInfo> Icons;

        public ShareTokenProvider ShareTokens;

        private readonly SpinModel _spinModel;

        private readonly AllWinModel _allWinModel;

        private readonly RespinModel _respinModel;

        private readonly StickyIconsModel _stickyIconsModel;

        private readonly ProgressiveModel _progressiveModel;

        private readonly ProgressiveModel _dynamicIntProgressiveModel;
        
        private readonly JackpotModel _jackpotModel;

        private readonly CombinationModel _combinationModel;

        /// <summary>
        /// These properties expose the same instances as the private fields, through interfaces, so
        /// callers share their state rather than getting copies.
        /// </summary>
        public ISpinModel Spin => _spinModel;

        public IAllWinModel AllWins => _allWinModel;

        public IRespinModel Respin => _respinModel;

        public IStickyIconsModel StickyIcons => _stickyIconsModel;

        public IProgressiveModel Progressive => _progressiveModel;

        public IProgressiveModel DynamicIntProgressive => _dynamicIntProgressiveModel;

        public IJackpotModel Jackpot => _jackpotModel;
        
        public ICombinationModel Combination => _combinationModel;

        /// <summary>
        /// Created per instance, so each response starts with its own Features object.
        /// </summary>
        public Features Features = new Features();

        /// <summary>
        /// Each model is given this response while its fields still hold defaults, and the readonly
        /// fields keep the models fixed for the life of the response.
        /// </summary>
        public SpinResponseEx()
        {
            _spinModel = new SpinModel(this);
            _allWinModel = new AllWinModel(this);
            _respinModel = new RespinModel(this);
            _stickyIconsModel = new StickyIconsModel(this);
            _progressiveModel = new ProgressiveModel(this, "PROGRESSIVE_FEATURE");
            // Same model type as the line above but configured with the INT_PROGRESS key, so the
            // two are separate instances.
            _dynamicIntProgressiveModel = new ProgressiveModel(this, "INT_PROGRESS");
            _jackpotModel = new JackpotModel(this);
            _combinationModel = new CombinationModel(this);
        }

        /// <summary>
        /// Updates run in the order spin, jackpot, respin, sticky icons, and only the jackpot model
        /// reads the start-game response.
        /// </summary>
        public void Initialization(SpinResponseEx previousSpinResponseEx, StartGameResponseEx startGameResponseEx)
        {
            _spinModel.Update(previousSpinResponseEx);
            _jackpotModel.Update(startGameResponseEx);
            _respinModel.Update(previousSpinResponseEx);
            _stickyIconsModel.Update(previousSpinResponseEx);
        }

        /// <summary>
        /// After a sticky reset, ResponseModifier calls this with the response as its own previous
        /// response; the jackpot model is left untouched.
        /// </summary>
        public void InitializateSpinResponse(SpinResponseEx previousSpinResponseEx)
        {
            _spinModel.Update(previousSpinResponseEx);
            _respinModel.Update(previousSpinResponseEx);
            _stickyIconsModel.Update(previousSpinResponseEx);
        }
    }
}
