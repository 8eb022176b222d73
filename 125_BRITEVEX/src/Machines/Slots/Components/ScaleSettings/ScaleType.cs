/*
 * Plain enum of nine scale layouts: landscape and portrait defaults, a bonus layout, a wide
 * layout, three reel-count layouts and two padding layouts.
 */
using Monosyne.Scene.V3;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameNRE.Model.Number;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.LandscapePortraitApp;
using BRITEVEX.Machines.Slots.Components.Popups;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector.BetOptimizer;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector.BetUpSelector;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector.ClusterRemover;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector.CoinRain;
using BRITEVEX.Machines.Slots.Components.Promotions.FreeSpinsPanel;
using BRITEVEX.Machines.Slots.Components.Promotions.Hmb;
using BRITEVEX.Machines.Slots.Components.Promotions.JackpotJonesGameMania;
using BRITEVEX.Machines.Slots.Components.Promotions.Progressive;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Slots.Components.Promotions.StampedBonusDropRock;
using BRITEVEX.Machines.Slots.Components.Promotions.SuperBonus;
using BRITEVEX.Machines.Slots.Components.Promotions.WildStaffing;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Components.SkuMania;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components.ScaleSettings
{
    /// <summary>
    /// This is not a flag set. Members take 0 to 8 in declaration order, so DefaultLandscape is 0
    /// and is what an unset field holds. Inserting a member shifts every later value and changes
    /// anything stored as a number.
    /// </summary>
    public enum ScaleType
    {
        DefaultLandscape,
        DefaultPortrait,
        Bonus,
        Wide,
        FourReels,
        EightReels,
        TenReels,
        LeftPadding,
        TopPadding,
    }
}
