/*
 * Drives the free-spins counter in the scene. Before base initialization it looks up, by id, the
 * indicator holder, its label node and its bitmap counter. It writes the free-spin count into the
 * counter and switches the label between its singular and plural states. Besides the base show,
 * update and hide hooks, it handles the state machine's free-spins entry and stop exit, attached
 * in OnStart and detached in OnStop. On entering free spins, except for the first free spin, it
 * shows the count plus one, and after the last free-spin round it shows zero.
 */
using System;
using EventBus;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game488.Slot.FreeSpins
{
    public class ChasingFirefliesFreeSpinsIndicatorComponent : FixedFreeSpinsIndicatorComponent
    {
        private ControlNode _freeSpinCounterHolder;
        private ControlNode _freeSpinCounterTexts;
        private BitmapTextNode _freeSpinCounters;

        public ChasingFirefliesFreeSpinsIndicatorComponent()
            : base( null )
        {
        }

        protected override void OnInitialize()
        {
            _freeSpinCounterHolder = GameEnvironment.RootScene.FindById< ControlNode >( "fs_indicator" );
            _freeSpinCounterTexts = _freeSpinCounterHolder.FindById< ControlNode >( "fs_ramaining" );
            _freeSpinCounters = _freeSpinCounterHolder.FindById< BitmapTextNode >( "fs_counter" );

            base.OnInitialize();
        }

        protected override void OnStart()
        {
            base.OnStart();

            StateMachine.BeginFreeSpins.ParamedEntered += OnStartFreeSpins;
            StateMachine.Stop.ParamedExited += OnSpinStop;
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.ParamedEntered -= OnStartFreeSpins;
            StateMachine.Stop.ParamedExited -= OnSpinStop;

            base.OnStop();
        }

        protected override void ShowIndicator()
        {
            _freeSpinCounterHolder.ToState( "show" );
            base.ShowIndicator();
        }

        protected override void UpdateIndicator( SpinResponseEx response )
        {
            SetFsValue( response.FreeSpins.Count );
        }

        protected override void HideIndicator()
        {
            // Resets the label to the singular state so a plural label from the last count is not
            // left in place.
            _freeSpinCounterTexts.ToState( "free_spin" );
            _freeSpinCounterHolder.ToState( "default" );
            base.HideIndicator();
        }

        private void SetFsValue( int fsCount )
        {
            _freeSpinCounters.ChangeText( fsCount );
            // Any count but one selects the plural label: 0 and 5 read plural, and only 1 reads
            // singular.
            _freeSpinCounterTexts.ToState( fsCount != 1 ? "free_spin_s" : "free_spin" );
        }

        private void OnStartFreeSpins( SpinResponseEx current, SpinResponseEx previous )
        {
            // For the first free spin nothing is written here; for a later entry whose response
            // has Count 4, the counter shows 5.
            if ( !current.Spin.NextSpinWillBeFirstFreeSpin )
                SetFsValue( current.FreeSpins.Count + 1 );
        }

        private void OnSpinStop( SpinResponseEx current, SpinResponseEx previous )
        {
            // After the final free-spin round the counter is set to 0, which also selects the
            // plural label.
            if ( current.Spin.WasFreeSpinsLastRound )
                SetFsValue( 0 );
        }
    }
}
