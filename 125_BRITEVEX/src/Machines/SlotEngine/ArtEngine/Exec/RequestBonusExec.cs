/*
 * Provides a shared base for bonus-round request execs: it holds the game id, data builder, API
 * provider, view context and the two strategy sets given to the constructor, and offers
 * SaveResponse to subclasses. A subclass sends its bonus request, then passes the server's
 * CommonResponse to SaveResponse. SaveResponse writes each field into the builder under a string
 * key and finally hands the whole response to UpdateBonusResponse. The builder is the state shared
 * between execs, and values written here are what later lookups of those keys find.
 */
namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Exec
{
    using JetBrains.Annotations;
    using BRITEVEX.Machines.Networking.API;
    using BRITEVEX.MAAS.Core.Migration;
    using BRITEVEX.Machines.Networking.Common;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Networking.Response;
    using BRITEVEX.Machines.Utils;
    using global::ArtEngine.Base.ArtEngine.Exec;
    using global::ArtEngine.Base.ArtEngine.Implementation;
    using global::ArtEngine.Core.ArtEngine.Contract;
    using global::ArtEngine.Core.ArtEngine.Implementation;
    using global::Core.Utils;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using SF.Common.Utils;
    using SF.Common.VersionControl;
    using SF.Common.View;
    using SF.Segmentation;
    // using Shared.Data; (a namespace the program does not hold; nothing of it is used here)
    using BRITEVEX.GameNRE.Model;
    using BRITEVEX.Localization.API;
    using BRITEVEX.Machines.Slots.Common;
    using XLog;

    public abstract class RequestBonusExec : BaseRequestExec
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RequestBonusExec");

        /// <summary>
        /// Store that SaveResponse writes to; the same instance receives every SaveResponse call a
        /// subclass makes.
        /// </summary>
        protected readonly IDataBuilder Builder;

        protected readonly int GameId;

        protected readonly IGameApiProvider GameApiProvider;

        protected readonly IViewContext ViewContext;

        /// <summary>
        /// The generic set is used for no-response and no-internet handling, and the machines set
        /// supplies the bonus-specific error strategies; subclasses combine both in one chain.
        /// </summary>
        protected readonly IExecutionStrategies ExecutionStrategies;
        protected readonly MachinesExecutionStrategies MachinesExecutionStrategies;

        /// <summary>
        /// Only stores the dependencies; no request is made until a subclass runs.
        /// </summary>
        public RequestBonusExec(int gameId, IDataBuilder builder, IGameApiProvider gameApiProvider,
            IViewContext viewContext, IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies, ExecInitContext initContext)
            : base(initContext)
        {
            GameId = gameId;
            GameApiProvider = gameApiProvider;
            Builder = builder;
            ViewContext = viewContext;
            ExecutionStrategies = executionStrategies;
            MachinesExecutionStrategies = machinesExecutionStrategies;
        }

        /// <summary>
        /// Copies a bonus response into the builder so later steps can read each value by key. Keys
        /// are plain strings stored verbatim, including spellings such as multiplayer, totalbet and
        /// bonus_step_history, so renaming one changes what a lookup on the old name finds. The
        /// response must not be null, since its fields are read at once.
        /// </summary>
        protected void SaveResponse(CommonResponse response)
        {
            // A response with no additionalValues counts as a new game start: null gives true, and
            // any list, even an empty one, gives false.
            bool isStartNewGame = response.additionalValues == null;

            // The whole response is kept as well, so readers that need a field not copied below
            // can still reach it.
            Builder.Save("LastBonusResponse", response);

            Builder.Save("isStartNewGame", isStartNewGame);

            Builder.Save("IsOld", response.IsOld);

            Builder.Save("bonusState", response.bonusState);
            Builder.Save("bonusStateInt", response.bonusStateInt);
            Builder.Save("bonusUniqueId", response.bonusUniqueId);
            Builder.Save("userSelection", response.userSelection);
            Builder.Save("bonusMaxLevel", response.bonusMaxLevel);
            Builder.Save("bonusRound", response.bonusRound);
            Builder.Save("amount", response.amount);
            Builder.Save("failsCount", response.failsCount);
            Builder.Save("levelAmount", response.levelAmount);
            Builder.Save("totalbet", response.totalbet);
            Builder.Save("totalWin", response.totalWin);
            Builder.Save("multiplayer", response.multiplayer);
            Builder.Save("bonusWinSum", response.bonusWinSum);
            Builder.Save("icons", response.icons);
            Builder.Save("bonusFinishType", response.bonusFinishType);
            Builder.Save("jackpot", response.jackpot);
            Builder.Save("bonusLevel", response.bonusLevel);
            Builder.Save("replayBonusAvailable", response.replayBonusAvailable);
            Builder.Save("values", response.values);
            Builder.Save("wilds", response.wilds);
            Builder.Save("zIcons", response.zIcons);
            Builder.Save("additionalValues", response.additionalValues);
            Builder.Save("userChoices", response.userChoices);
            Builder.Save("bonus_step_history", response.bonus_step_history);
            Builder.Save("savedDataByLevels", response.savedDataByLevels);
            Builder.Save("winType", response.winType);
            Builder.Save("winningSet", response.winningSet);
            Builder.Save("winTypes", response.winTypes);
            Builder.Save("addInfo", response.addInfo);
            Builder.Save("bonusWinType", response.bonusWinType);
            Builder.Save("bonusType", response.bonusType);
            Builder.Save("bonusPrizes", response.bonusPrizes);
            Builder.Save("FeatureMessages", response.FeatureMessages);
            Builder.Save("FeatureStates", response.FeatureStates);
            Builder.Save("sharedTokens", response.sharedTokens);
            Builder.Save("bonusItemInfo", response.bonusItemInfo);
            // Runs after all keys are saved, so anything it reads from the builder already sees
            // the new values.
            Builder.UpdateBonusResponse(response);
        }
    }
}
