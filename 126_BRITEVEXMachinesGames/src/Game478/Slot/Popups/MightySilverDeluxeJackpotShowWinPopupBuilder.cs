/*
 * Shows this game's personal jackpot win popup. The component creates a command context that
 * records whether the current free-spin response has any free spins. The builder reads that flag
 * to pick the free-spin or coin-grab scene folder. It then derives the scene name from per-game
 * config and the won jackpot id. It returns a command that opens the popup in the holder node with
 * the formatted won value, so it only works with the game's own context type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using EventBus;

namespace BRITEVEX.Machines.Games.Game478.Slot.Popups
{
    public class MightySilverDeluxeJackpotShowWinPopupCommandBuilder : IShowPopupCommandBuilder
    {
        private readonly string _holderId;
        private readonly IValueFormatter _formatter;
        /// <summary>
        /// Per-game resource settings keyed by the event's GameId; a GameId with no entry makes the
        /// lookup throw.
        /// </summary>
        private readonly Dictionary<int, PersonalJackpotKeysDto> _config;

        public MightySilverDeluxeJackpotShowWinPopupCommandBuilder(IValueFormatter formatter, Dictionary<int, PersonalJackpotKeysDto> config, string holderId = "")
        {
            _holderId = holderId;
            _formatter = formatter;
            _config = config;
        }

        public ControlNode _slotArt;

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            var info = (PersonalJackpotShowPopupEventInfo)showPopupEventInfo;

            // Always builds with the shared ReelsJackpotWinPopupBase type.
            return CreateCommand<ReelsJackpotWinPopupBase>(context, info);
        }

        private ICommandWithResult<Task> CreateCommand<T>(IShowPopupCommandContext context, PersonalJackpotShowPopupEventInfo info) where T : ReelsJackpotWinPopupBase
        {
            var scenePath = "slot/popups/CG/jackpotWin/scene_{0}.object";
            // The cast requires the context made by MightySilverDeluxeShowJackpotPopupComponent;
            // the FS folder is chosen when that context reports free spins.
            if (((MightySilverDeluxeJPPopupCommandContext)context).ShouldUseFsPathForResources)
            {
                scenePath = "slot/popups/FS/jackpotWin/scene_{0}.object";
            }

            var namePattern = _config[info.GameId].ResourcePrefix + "{0}";

            // Removes every occurrence of the config's id prefix from the jackpot id and puts the
            // resource prefix in front. With ResourcePrefix "jp_", JackpotIdPrefix "JP" and
            // jackpot id "JP3", the name is "jp_3". Outside free spins that gives
            // "slot/popups/CG/jackpotWin/scene_jp_3.object".
            var formattedName = string.Format(namePattern,
                info.PersonalJackpotId.Replace(_config[info.GameId].JackpotIdPrefix, string.Empty));

            var showedObject = string.Format(scenePath ,formattedName);

            // The popup is placed in the container looked up by the holder id in the root scene,
            // and its initializer gets the won value as a double together with the formatter.
            var showUnitPopupOnHolderCommand = new ShowUnitPopupOnHolderCommand<T>(
                context.RootScene.BfSearch<ContainerNode>(_holderId),
                new ReelsJackpotInitializeWinPopupCommand<T>(showedObject, context.MachineUiFactory,
                    (double)info.WonValue, _formatter));
            return showUnitPopupOnHolderCommand;
        }
    }

    public class MightySilverDeluxeJPPopupCommandContext : ShowPopupCommandContext
    {
        public bool ShouldUseFsPathForResources { get; }

        public MightySilverDeluxeJPPopupCommandContext(
            SF.Common.View.IOverlayFactory loadingOverlayFactory,
            MachinesUIFactory machineUiFactory, SF.Common.Controllers.Infra.ControllerBase controller,
            System.Func<System.Threading.CancellationToken> stopTokenSource,
            System.Func<BRITEVEX.Sharing.API.Model.ISharing, System.Threading.Tasks.Task<BRITEVEX.Sharing.API.Command.ShareResult>> shareAction,
            BRITEVEX.Machines.Settings.MachinePopupSharingSettings machinePopupSharingSettings,
            SF.Common.UI.IViewContext gameViewContext,
            bool isUseGlobalViewContext,
            SF.Common.UI.IShowingBehavior<Monosyne.Scene.V3.AbstractNode> showingBehavior,
            Monosyne.Scene.V3.ContainerNode rootScene = null, bool shouldUseFsPathForResources = false) : base(loadingOverlayFactory,
            machineUiFactory, controller, stopTokenSource, shareAction,
            machinePopupSharingSettings, gameViewContext,
            isUseGlobalViewContext, showingBehavior, eventBusPublisher: null, rootScene)
        {
            this.ShouldUseFsPathForResources = shouldUseFsPathForResources;
        }
    }

    public class MightySilverDeluxeShowJackpotPopupComponent : ShowPopupComponent
    {
        public MightySilverDeluxeShowJackpotPopupComponent(SF.Common.View.IOverlayFactory loadingOverlayFactory,
            MachinesUIFactory machineUiFactory,
            BRITEVEX.Machines.Settings.MachinePopupSharingSettings machinePopupSharingSettings,
            IEventBusPublisher eventBusPublisher)
            : base(loadingOverlayFactory, machineUiFactory, machinePopupSharingSettings, eventBusPublisher)
        {
            // Kept locally because CreateShowPopupCommandContext needs them to build the game's
            // own context type.
            _loadingOverlayFactory = loadingOverlayFactory;
            _machineUiFactory = machineUiFactory;
            _machinePopupSharingSettings = machinePopupSharingSettings;
        }

        private SF.Common.View.IOverlayFactory _loadingOverlayFactory;

        private MachinesUIFactory _machineUiFactory;

        private BRITEVEX.Machines.Settings.MachinePopupSharingSettings _machinePopupSharingSettings;

        protected override IShowPopupCommandContext CreateShowPopupCommandContext()
        {
            return new MightySilverDeluxeJPPopupCommandContext(_loadingOverlayFactory, _machineUiFactory,
                this, GetStopToken, Share, _machinePopupSharingSettings, GameViewContext, UseGlobalViewContext,
                GetShowingBehavior(), GameEnvironment.RootScene, ShouldUseFsPathForResources());
        }

        /// <summary>
        /// True when the current free-spin response, cast to SpinResponse, lists at least one free
        /// spin; that flag later picks the FS scene folder.
        /// </summary>
        private bool ShouldUseFsPathForResources()
        {
            return ((SpinResponse)StateMachine.FreeSpin.CurrentResponse).FreeSpins.Count > 0;
        }
    }
}
