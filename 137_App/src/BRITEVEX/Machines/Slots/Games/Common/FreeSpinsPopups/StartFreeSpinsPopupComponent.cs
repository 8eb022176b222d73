// The machines' start-of-free-spins popup component (BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopupComponent),
// written from its callers and its twin DefaultStartFreespinPopupComponent: when free spins begin (or more are won during
// them) it shows the popup its builders make, the start builder's for the first free spin and the additional one's for a
// retrigger, unless the machine's predicate says no; then the state machine goes on.
using System;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups
{
    public class StartFreeSpinsPopupComponent : SlotComponentBase
    {
        protected readonly IOverlayFactory LoadingOverlayFactory;
        private Func<SpinResponseEx, bool> _showPopupPredicate = response => true;

        public StartFreeSpinsPopupComponent(IOverlayFactory loadingOverlayFactory)
        {
            LoadingOverlayFactory = loadingOverlayFactory;
        }

        /// <summary>Makes the popup for the first free spin.</summary>
        public IFreeSpinPopupBuilder Builder { get; set; }

        /// <summary>Makes the popup for free spins won during free spins.</summary>
        public IFreeSpinPopupBuilder AdditionalBuilder { get; set; }

        public StartFreeSpinsPopupComponent SetStartPopupBuilder(IFreeSpinPopupBuilder builder)
        {
            Builder = builder;
            return this;
        }

        public StartFreeSpinsPopupComponent SetAdditionalPopupBuilder(IFreeSpinPopupBuilder builder)
        {
            AdditionalBuilder = builder;
            return this;
        }

        public StartFreeSpinsPopupComponent SetShowPopupPredicate(Func<SpinResponseEx, bool> showPopupPredicate)
        {
            _showPopupPredicate = showPopupPredicate;
            return this;
        }

        protected override void OnInitialize()
        {
            SetViewContext(GlobalViewContext);
            // This component decides when the state machine goes on from the start of free spins.
            StateMachine.BeginFreeSpins.EnterAction = null;
        }

        protected override void OnStart()
        {
            StateMachine.BeginFreeSpins.ParamedEntered += OnStartFreespins;
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.ParamedEntered -= OnStartFreespins;
        }

        public virtual async void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            if (_showPopupPredicate(current))
            {
                var popup = CreateFreeSpinsPopupBase(current);
                if (popup != null)
                {
                    await this.CreateAndShowPopup<SharingPopupResult, AbstractNode>(LoadingOverlayFactory, () => popup);
                }
            }

            StateMachine.Resume();
        }

        protected virtual FreeSpinsPopupBase CreateFreeSpinsPopupBase(SpinResponseEx currentResponse)
        {
            if (currentResponse.Spin.NextSpinWillBeFirstFreeSpin)
            {
                return Builder?.CreatePopup(MachinesUIFactory, currentResponse, StartGameResponse);
            }

            return AdditionalBuilder?.CreatePopup(MachinesUIFactory, currentResponse);
        }
    }
}
