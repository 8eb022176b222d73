/*
 * Bridges selected MachinesEventAggregator sources to the event bus. Bottom-panel show and hide
 * become BottomPanelVisibilityChanged on the MachinesActivity channel, and entering idle becomes
 * OnEnteringIdle. An autospin start, or a stop made by the user, sends a Vibrate request. Bind
 * must be called with the aggregator before anything is forwarded, and Dispose releases every
 * subscription that Bind made.
 */
using System;
using System.Collections.Generic;
using Core.Events;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Publish;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Core;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Autospins;

namespace BRITEVEX.Machines
{
    public class MachinesEventAggregatorAdapter : IDisposable
    {
        private readonly IEventBusService _busService;
        /// <summary>
        /// Holds the tokens from every Bind call, and each call adds five more, so binding twice
        /// forwards each event twice until Dispose.
        /// </summary>
        private readonly List<IDisposable> _sourceTokens = new List<IDisposable>();

        public MachinesEventAggregatorAdapter(IEventBusService busService)
        {
            _busService = busService;
        }

        public void Bind(MachinesEventAggregator eventAggregator)
        {
            _sourceTokens.Add(eventAggregator.ShowBottomPanel.SubscribeWithToken(OnShowBottomPanel));
            _sourceTokens.Add(eventAggregator.HideBottomPanel.SubscribeWithToken(OnHideBottomPanel));

            _sourceTokens.Add(eventAggregator.EnteringIdle.SubscribeWithToken(OnEnteringIdle));

            _sourceTokens.Add(eventAggregator.BeginAutoSpin.SubscribeWithToken(OnStartAutoSpins));
            _sourceTokens.Add(eventAggregator.EndAutoSpin.SubscribeWithToken(OnStopAutoSpins));
        }

        private void OnShowBottomPanel()
        {
            _busService.Publish("BRITEVEX.Machines:MachinesActivity", "BottomPanelVisibilityChanged", true);
        }

        private void OnHideBottomPanel()
        {
            _busService.Publish("BRITEVEX.Machines:MachinesActivity", "BottomPanelVisibilityChanged", false);
        }

        private void OnEnteringIdle()
        {
            _busService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "OnEnteringIdle");
        }

        private void OnStartAutoSpins(AutoSpinValue value)
        {          
            PlayVibrateAction();
        }

        /// <summary>
        /// Autospins that end by themselves stay silent; only a stop that the flag marks as
        /// user-made vibrates.
        /// </summary>
        private void OnStopAutoSpins(bool isStopByUser)
        {
            if (isStopByUser)
            {
                PlayVibrateAction();
            }
        }

        private void PlayVibrateAction()
        {
            // The vibrate type is the ActivatePopup constant cast to int. The request's return
            // value is discarded, so the handler does not wait for it.
            _busService.PublishRequest<UnitSerializable>("Vibration", "Vibrate", new VibrateData { VibrateType = (int)MachinesConsts.VibrateTypes.ActivatePopup });
        }

        public void Dispose()
        {
            _sourceTokens.DisposeAll();
        }
    }
}
