/*
 * Declares two small pieces: HmbShowTimeInterval, a pair of integer constants for a regular case
 * and an autospin case, and IGameFeatureRequestor, an asynchronous request that takes a double
 * multiplier and yields NreTotalBets. The constants are compile-time values and the interface
 * holds no state, so neither needs setup before use.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Threading.Tasks;
using SF.Common.Logic.Managers;
using SF.Common.View.Settings;
using BRITEVEX.CommonViews.Buttons;
using BRITEVEX.CommonViews.BuyFeatureOptimizer;
using BRITEVEX.CommonViews.Containers;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.CommonViews.Menu;
using BRITEVEX.CommonViews.Values;
using BRITEVEX.GameNRE.Extensions;
using BRITEVEX.Machines.Extensions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.ConfirmPopupComponent;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet.UI;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.Interfaces;
using BRITEVEX.Machines.Slots.Components.ListenerComponents;
using BRITEVEX.Machines.Slots.Components.Popups;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector.BetUpSelector;
using BRITEVEX.Machines.Slots.Components.Promotions.SuperBonus;
using BRITEVEX.Machines.Slots.Components.Promotions.StampedBonusDropRock;
using BRITEVEX.Machines.Slots.Components.Promotions.JackpotJonesGameMania;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Components.RegularPopup.View;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;
using BRITEVEX.Machines.Slots.Components.SkipStateTrackers;
using BRITEVEX.Machines.Slots.Components.Tables;
using BRITEVEX.Machines.Slots.Components.Tracking.AutomationBuiders.Autospins;
using BRITEVEX.Machines.Slots.Components.Tracking.Trackers;
using BRITEVEX.Machines.Slots.Games.Common.BetValues;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Dto;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.Constants;
using BRITEVEX.Machines.Slots.Games.Common.Constants.InfoBar;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Helpers;
using BRITEVEX.Machines.Slots.Games.Common.Features.MaxBet.DirectBet;
using BRITEVEX.Machines.Slots.Games.Common.Features.SpinGame;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.LoadingTexts.HigherMaxBet;
using BRITEVEX.Machines.Slots.Struc;
using BRITEVEX.Machines.Slots.Struc.Structures;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Utils.Extensions;
using BRITEVEX.Machines.Utils.Runtime.Managers;
using BRITEVEX.Machines.Utils.View;
using BRITEVEX.Machines.Utils.View.Controls;
using BRITEVEX.Machines.Utils.View.Presenters;
using BRITEVEX.Machines.Utils.View.SceneNodes;
using BRITEVEX.Machines.Utils.View.UiFlow;
using System.Collections.Immutable;
using BRITEVEX.CommonViews.SceneNodes;
using BRITEVEX.CommonViews.Values.TextValue.Extensions;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector.BetOptimizer;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Factory;
using XLog;
using SF.Common.Localization;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Contracts.Property.Cache;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Localization.API;
using BRITEVEX.LocalizationConstants;
using BRITEVEX.Machines.Slots.Components.Infra.SlotsCommon;
using BRITEVEX.Machines.Slots.FacelitMachine.Components.Info.NewWidgetsHosting;
using BRITEVEX.Machines.Slots.Games.Common.BetValues.Validators;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Components.MaxBetSounds;
using BRITEVEX.Machines.Slots.Components.PatternRenderer;
using BRITEVEX.Machines.Slots.Components.PaylinesRotation;
using BRITEVEX.Machines.Slots.Components.Tracking.Trackers.PaylinesRotation;
using BRITEVEX.Machines.Slots.Components.Tracking.Trackers.TransitionMaxBet;
using BRITEVEX.Machines.Utils.View.DataControls;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet
{
    /// <summary>
    /// Static class holding only constants, so it cannot be instantiated and has nothing to
    /// initialize.
    /// </summary>
    public static class HmbShowTimeInterval
    {
        /// <summary>
        /// RegularTime is four times AutospinTime (20000 against 5000). Because both are const,
        /// their values are copied into every compiled caller, so a change here reaches those
        /// callers only after they are rebuilt.
        /// </summary>
        public const int RegularTime = 20000;
        /// <summary>
        /// Both values are plain ints, so the code that reads them decides their unit; keeping them
        /// in the same unit preserves the four-to-one ratio.
        /// </summary>
        public const int AutospinTime = 5000;
    }

    /// <summary>
    /// A one-method contract, so any request path that turns a multiplier into total bets can stand
    /// behind it, including a test double that returns a completed task.
    /// </summary>
    public interface IGameFeatureRequestor
    {
        /// <summary>
        /// The multiplier is a double, so fractional values such as 1.5 pass through unrounded. The
        /// result is a Task, so callers await it, and any failure stored in the task is rethrown
        /// there.
        /// </summary>
        Task<NreTotalBets> DoRequest(double multiplier);
    }
}
