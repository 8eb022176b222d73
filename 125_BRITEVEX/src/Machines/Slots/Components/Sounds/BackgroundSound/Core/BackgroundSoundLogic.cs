/*
 * Chooses the action key the background sound uses for a spin start or a reel stop, based on the
 * spin response, the autospin state and feature availability. The three setters must be called
 * before the key methods: GetStopActionKey reads the feature provider on every call not triggered
 * by an event, and both key methods can read the autospin status.
 */
using System;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interface;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Components.Infra.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core
{
    public class BackgroundSoundLogic
    {
        private IFeatureAvailabilityByIdProvider _featureAvailabilityByIdProvider;
        private FeaturesEventDto _featuresEventDto;
        private IAutoSpinGetStatus _autoSpin;
        public void UpdateFeatureDto(FeaturesEventDto featuresEventDto) => _featuresEventDto = featuresEventDto;

        public void SetAutoSpinInformation(IAutoSpinGetStatus autoSpin) => _autoSpin = autoSpin;

        public void SetManageableFeatureProvider(IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider) => _featureAvailabilityByIdProvider = featureAvailabilityByIdProvider;
        

        public string GetStopActionKey(SpinResponseEx response, bool isStopByEvent)
        {
            // Checks run top to bottom: event stop, last free-spin round, respin, next feature,
            // win lines, then plain stop. For example, a response whose free-spin round has just
            // ended returns "EndActionOnFreeSpin" even if a bonus comes next.
            if (isStopByEvent)
            {
                return "StopActionOnEvent";
            }

            // This is computed before the early returns, so the provider must be set even when one
            // of those returns applies. Any non-zero RetriggerFreeSpinsWon counts as a coming
            // feature.
            bool IsNextSpinFeatureAvailable = _featureAvailabilityByIdProvider.HasNextFeature(FeatureKey.BonusManagerId) ||
                                              _featureAvailabilityByIdProvider.HasNextFeature(FeatureKey.MinigameManagerId) ||
                                              response.Spin.NextSpinWillBeFirstFreeSpin ||
                                              response.Spin.RetriggerFreeSpinsWon != 0;

            if (response.Spin.WasFreeSpinsLastRound)
            {
                return "EndActionOnFreeSpin";
            }

            if (response.Respin.NextSpinWillBeRespin)
            {
                return "SpecialWinActionOnReSpin";
            }

            if (IsNextSpinFeatureAvailable)
            {
                return GetStopActionKeyBySpinMode("SpecialWinActionOnAutospinFreeSpin", "SpecialWinActionOnAutospinRegularSpin", "SpecialWinActionOnFreeSpin", "SpecialWinActionOnRegularSpin", response.Spin);
            }

            // If no feature snapshot has arrived yet, the win-line branch is skipped and the plain
            // stop key is used.
            if (_featuresEventDto != null && _featuresEventDto.IsFeatureAvailable("Win Lines"))
            {
                return GetStopActionKeyBySpinMode("WinActionOnAutospinFreeSpin", "WinActionOnAutospinRegularSpin", "WinActionOnFreeSpin", "WinActionOnRegularSpin", response.Spin);
            }

            return GetStopActionKeyBySpinMode("StopActionOnAutospinFreeSpin", "StopActionOnAutospinRegularSpin", "StopActionOnFreeSpin", "StopActionOnRegularSpin", response.Spin);
        }

        public string GetSpinActionKey(SpinResponseEx response)
        {
            // Free spin is checked first. A response that reports neither a free nor a regular
            // next spin throws.
            if (response.Spin.NextSpinWillBeFreeSpin)
            {
                return _autoSpin.IsAutospins ? "SpinActionOnAutospinFreeSpin" : "SpinActionOnFreeSpin";
            }

            if (response.Spin.NextSpinWillBeRegular)
            {
                return _autoSpin.IsAutospins ? "SpinActionOnAutospinRegularSpin" : "SpinActionOnRegularSpin";
            }

            throw new Exception("unhandled case");
        }

        private string GetStopActionKeyBySpinMode(string actionOnAutospinFreeSpin, string actionOnAutospinRegularSpin, 
            string actionOnFreeSpin, string actionOnRegularSpin, ISpinModel spinMode)
        {
            // Picks one of four keys, first by whether the finished spin was free or regular, then
            // by autospin or manual play. For example, a win-line stop of a regular spin during
            // autospins returns "WinActionOnAutospinRegularSpin".
            if (spinMode.WasFreeSpin)
            {
                return _autoSpin.IsAutospins ? actionOnAutospinFreeSpin : actionOnFreeSpin;
            }

            if (spinMode.WasRegularSpin)
            {
                return _autoSpin.IsAutospins ? actionOnAutospinRegularSpin : actionOnRegularSpin;
            }

            throw new Exception("unhandled case");
        }
    }
}
