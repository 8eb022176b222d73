/*
 * Shows the Grizzly King coin grab win popup, which plays one of two finish sounds depending on
 * whether the grab was a super coin grab and then runs the base repeat-win animation.
 * GrizzlyKingCoinGrabWinPopupEventInfo carries the total win and the super flag. The initialize
 * command creates the popup from a V3 scene path, sets the flag and total win, starts the
 * animation and stores the popup in Result. The flag must be set before StartAnimation, because
 * the sound is chosen there.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.ReelsJackpot;

namespace BRITEVEX.Machines.Games.Game493.CoinsGrab.Popups
{
    public class GrizzlyKingCoinGrabWinPopup : ShowCoinsGrabRepeatWinAmountPopup
    {
        /// <summary>
        /// Both sound nodes are looked up once by id in the constructor; which one plays is decided
        /// in StartAnimation.
        /// </summary>
        private readonly ControlNode _coinGrabFinishSound;
        private readonly ControlNode _superCoinGrabFinishSound;

        private bool _isSuperCoinGrab;

        public GrizzlyKingCoinGrabWinPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _coinGrabFinishSound = _sceneObject.FindById<ControlNode>("base_cg");
            _superCoinGrabFinishSound = _sceneObject.FindById<ControlNode>("super_cg");
        }

        /// <summary>
        /// Fluent setter; it must be called before StartAnimation, because the flag is read only
        /// when the animation starts.
        /// </summary>
        public GrizzlyKingCoinGrabWinPopup WithAdditionalCoinGrabData(bool isSuperCoinGrab)
        {
            _isSuperCoinGrab = isSuperCoinGrab;
            return this;
        }

        public override ReelsJackpotWinPopupBase StartAnimation()
        {
            // The sound is picked once into a local, and the lambda returns that node; for
            // example, with the flag true the "super_cg" node plays.
            var sound = _isSuperCoinGrab ? _superCoinGrabFinishSound : _coinGrabFinishSound;
            this.StartAction(new PlaySoundViaStatesAction("play", "default", () => sound, false, true, "0"));
            
            return base.StartAnimation();
        }
    }

    public class GrizzlyKingCoinGrabWinPopupEventInfo : IShowPopupEventInfo
    {
        public readonly double TotalWin;
        public readonly bool IsSuperCoinGrab;

        public GrizzlyKingCoinGrabWinPopupEventInfo(double totalWin, bool isSuperCoinGrab)
        {
            TotalWin = totalWin;
            IsSuperCoinGrab = isSuperCoinGrab;
        }
    }

    /// <summary>
    /// Builds and starts the popup when executed and exposes it through Result.
    /// </summary>
    public class GrizzlyKingCoinGrabWinPopupInitializeCommand : ICommandWithResult<GrizzlyKingCoinGrabWinPopup>
    {
        private readonly string _path;
        private readonly double _totalWin;
        private readonly bool _isSuperCoinGrab;

        private readonly Machines.Resources.MachinesUIFactory _machineUiFactory;
        private readonly IShowPopupEventInfo _showPopupEventInfo;

        public GrizzlyKingCoinGrabWinPopupInitializeCommand(
            string path,
            double totalWin,
            bool isSuperCoinGrab,
            Machines.Resources.MachinesUIFactory machineUiFactory,
            IShowPopupEventInfo showPopupEventInfo)
        {
            _path = path;
            _totalWin = totalWin;
            _isSuperCoinGrab = isSuperCoinGrab;
            _machineUiFactory = machineUiFactory;
            _showPopupEventInfo = showPopupEventInfo;
        }

        public void Execute()
        {
            // The cast is needed because StartAnimation returns the base popup type; the chain
            // sets the super flag, then the total win, and starts the animation last.
            Result = (GrizzlyKingCoinGrabWinPopup)_machineUiFactory
                .CreateAndInitialize<GrizzlyKingCoinGrabWinPopup>(_path, SceneVersion.V3)
                .WithAdditionalCoinGrabData(_isSuperCoinGrab)
                .WithTotalWin(_totalWin)
                .StartAnimation();
        }

        /// <summary>
        /// Null until Execute has run.
        /// </summary>
        public GrizzlyKingCoinGrabWinPopup Result { get; private set; }
    }
}
