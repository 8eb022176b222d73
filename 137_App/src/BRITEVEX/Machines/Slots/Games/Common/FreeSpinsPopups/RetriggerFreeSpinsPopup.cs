// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.RetriggerFreeSpinsPopup is
// used here but not held by this program: the free-spins popup that tells of spins won again during free spins (its count
// through WithSpinsWin); it closes by itself once its "show" state is done, as the other popups of free spins with no
// button do.
using Monosyne.Content;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups
{
    public partial class RetriggerFreeSpinsPopup : FreeSpinsPopupBase
    {
        private readonly BaseState _showState;

        public RetriggerFreeSpinsPopup(ControlNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _showState = RootControlNode.StateMachine?.FindStateById<BaseState>("show");
            if (_showState != null)
                _showState.EnterAction.Done += OnShown;
        }

        protected override void Dispose(bool disposing)
        {
            if (_showState != null)
                _showState.EnterAction.Done -= OnShown;
            base.Dispose(disposing);
        }

        private void OnShown()
        {
            _showState.EnterAction.Done -= OnShown;
            HidePopup(SharingPopupResult.NoShare);
        }
    }
}
