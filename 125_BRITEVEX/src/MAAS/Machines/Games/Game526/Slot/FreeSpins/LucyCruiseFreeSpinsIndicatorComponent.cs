/*
 * Drives the free-spin counters in the top panel. OnInitialize finds the title, current-counter
 * and total-counter text nodes inside the configured container. On the free-spin start event the
 * title is set from the mode name and both counters are refreshed, with the current spin number
 * derived from the response's totals.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.FreeSpins
{
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;

    public class LucyCruiseFreeSpinsIndicatorComponent : CustomFreeSpinsIndicatorWithSingularComponent 
    {
        /// <summary>
        /// Must be set before OnInitialize, which reads the container id and the node ids from it.
        /// </summary>
        private ISlotsComponents526Configuration _configuration;
        private BitmapTextNode _freeSpinsTitle;
        private BitmapTextNode _currentSpinsCounter;
        private BitmapTextNode _totalSpinsCounter;

        public void AddConfiguration(ISlotsComponents526Configuration configuration)
        {
            this._configuration = configuration;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            var topPanelContainer = GameEnvironment.RootScene.FindById<ControlNode>(this._configuration.TopPanelContainerId);
            this._freeSpinsTitle = topPanelContainer.BfSearch<BitmapTextNode>(this._configuration.FreeSpinsTitle);
            this._currentSpinsCounter = topPanelContainer.BfSearch<BitmapTextNode>(this._configuration.FreeSpinsCurrentCounter);
            this._totalSpinsCounter = topPanelContainer.BfSearch<BitmapTextNode>(this._configuration.FreeSpinsTotalCounter);
        }

        protected override void OnStart()
        {
            base.OnStart();
            this.GameEnvironment.SlotState.StartGeneralFreeSpins += OnEnteringFreeSpins;
        }

        protected override void OnStop()
        {
            base.OnStop();
            this.GameEnvironment.SlotState.StartGeneralFreeSpins -= OnEnteringFreeSpins;
        }

        private void OnEnteringFreeSpins(SpinResponseEx response)
        {
            var freeSpinsName = LucyCruiseUtils.GetFreeSpinsName(response);
            this._freeSpinsTitle.ChangeText(freeSpinsName);
            // The counters are refreshed from the component's CurrentResponse, not from the
            // response passed with the event.
            UpdateIndicator(this.CurrentResponse);
        }

        protected override void UpdateIndicator(SpinResponseEx response)
        {
            // With 10 total spins and a FreeSpins list of 7 entries, 10 - 7 + 1 = 4 is shown.
            var currentSpin = response.TotalFreeSpins - response.FreeSpins.Count + 1;
            this._currentSpinsCounter.ChangeText(currentSpin.ToString());
            this._totalSpinsCounter.ChangeText(response.TotalFreeSpins);
        }
    }
}
