// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine.
// Its asset names follow the trophy machine's (the machines share the machine feature common code); they are guessed.
using System.Collections.Generic;
using System.Globalization;
using SF.Common.Model;
using BRITEVEX.AceMachine.API.Context;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;

namespace BRITEVEX.AceMachine.Common.Interactor
{
    /// <summary>The album machine's asset names. As a feature machine it is the machine of its album's id.</summary>
    internal class AceMachineConfig : IAceMachineConfig, IMachineConfig
    {
        private readonly IAceMachineContext _context;

        public AceMachineConfig(IAceMachineContext context)
        {
            _context = context;
        }

        public int InfoPageCount { get; } = 3;
        public string InfoPageAssetNameFormat => "info_screen_page_{0}";
        public string WinIconAssetNameFormat => "win_{0}";
        public string JackpotIconName { get; } = "JP";
        public string WildIconName { get; } = "Wild";
        public string SmallCoinIconName { get; } = "CoinSmall";
        public string MediumCoinIconName { get; } = "CoinMedium";
        public string BigCoinIconName { get; } = "CoinBig";
        public string AssetIdNameFormat => "acemachine_{0}";
        public string MachineId => _context.AlbumId.ToString(CultureInfo.InvariantCulture);
        public string GoldCardIconName { get; } = "Gold";
        public string WolfMinigameIconName { get; } = "Wolf";
        public string GenericCoinPrizeIconName { get; } = "CoinMedium";

        public IReadOnlyList<string> CoinIcons { get; } = new List<string> { "CoinSmall", "CoinBig" };

        public IReadOnlyList<SkuId> WinningScreenBigItems { get; } = new List<SkuId> { SkuId.Coins, SkuId.SlotoCards };

        public IReadOnlyList<SkuId> WinningScreenItemsOrder => WinningScreenBigItems;
    }
}
