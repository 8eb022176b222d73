/*
 * Builds the adventure map view from mission step data and then drives it during play.
 * ConstructMapView stores the view and creates one station per step through MapStationFactory,
 * registering each by step id. It then customizes the machine and chest stations with dynamic
 * assets. Every later call (state switches, road animation, scrolling, tooltips) looks up stations
 * in that id-to-station dictionary, so construction has to finish first. Cancellation through the
 * stop token, or a failed customization, makes the build report false. A tap-me hint is placed on
 * the first pay station that is currently unlocking, and stays until PrepareTooltip records it as
 * seen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.View;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.View;
using BRITEVEX.Adventures.View.Map;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Adventures.Controller
{
    public class AdventuresMapProcessor
    {
        /// <summary>
        /// Sentinel for _firstPaystationId meaning no pay station was picked for the hint;
        /// RemoveTapMeTooltip returns early when it still holds this value.
        /// </summary>
        private const int UndefinedStationId = -1;

        private readonly UIFactory _uiFactory;
        private readonly CancellationToken _stopToken;
        private readonly AdventuresSettings _adventuresSettings;
        private readonly CommandFactory _commandFactory;

        /// <summary>
        /// Asset key used for the chest images, while _customMachinesAssetKey below is used for the
        /// machine icons.
        /// </summary>
        private readonly string _mainAssetKey;
        private readonly string _customMachinesAssetKey;

        /// <summary>
        /// Assigned only by ConstructMapView; the public view methods dereference it, so they must
        /// not run before construction.
        /// </summary>
        private AdventuresMapView _view;
        private long _firstPaystationId = UndefinedStationId;
        /// <summary>
        /// Keyed by step id and rebuilt on every FillSteps; it holds only the stations the factory
        /// returned, so lookups for skipped steps fail and the callers report false or do nothing.
        /// </summary>
        private Dictionary<long, AdventuresMapStation> _idToStation = new Dictionary<long, AdventuresMapStation>();

        public AdventuresMapProcessor(
            UIFactory uiFactory,
            AdventuresSettings adventuresSettings,
            CancellationToken stopToken,
            CommandFactory commandFactory,
            string mainAssetKey,
            string customMachinesAssetKey)
        {
            _uiFactory = uiFactory;
            _stopToken = stopToken;
            _commandFactory = commandFactory;
            _adventuresSettings = adventuresSettings;
            _mainAssetKey = mainAssetKey;
            _customMachinesAssetKey = customMachinesAssetKey;
        }

        /// <summary>
        /// The task yields true only when station creation was not cancelled and both the machine
        /// and chest customizations succeeded.
        /// </summary>
        public Task<bool> ConstructMapView(
            AdventuresMapView view,
            MissionFullInfoModel cachedFullInfoModel,
            MissionFullInfoModel currentFullInfoModel,
            System.Action<StepModel> stepClick)
        {
            _view = view;
            return FillMapWithData(cachedFullInfoModel, currentFullInfoModel, stepClick);
        }

        private async Task<bool> FillMapWithData(
            MissionFullInfoModel cachedFullInfo,
            MissionFullInfoModel fullInfo,
            System.Action<StepModel> stepClick)
        {
            // The reward text always comes from the current model, while the steps come from the
            // cached model whenever it is not empty.
            _view.SetTotalRewardText(fullInfo.CoinsReward);
            var fullInfoModel = cachedFullInfo.IsEmpty() ? fullInfo : cachedFullInfo;

            var stepFilled = await FillSteps(fullInfoModel, stepClick);

            if (_stopToken.IsCancellationRequested || !stepFilled)
            {
                return false;
            }

            // The hint target is chosen from the current model, but it is looked up among stations
            // that may have been built from the cached model.
            SetupTapMeTooltip(fullInfo);
            return true;
        }

        private async Task<bool> FillSteps(MissionFullInfoModel fullInfo, System.Action<StepModel> stepClick)
        {
            var machineViewsList = new List<AdventuresMapGameStation>();
            ICustomizableViewItem chestView = null;

            // The capacity equals the step count; an empty Steps array throws on the next line
            // when index 0 is read.
            _idToStation = new Dictionary<long, AdventuresMapStation>(fullInfo.Steps.Length);
            // The first step is the default road position when no step reports itself as current.
            var currentStep = fullInfo.Steps[0];

            foreach (var step in fullInfo.Steps)
            {
                // Stations are created one at a time in Steps order, and cancellation is checked
                // after each await.
                var station = await MapStationFactory.GetStation(_uiFactory, step, _stopToken);
                
                if (_stopToken.IsCancellationRequested)
                {
                    return false;
                }

                // A step with no station is skipped: it gets no click handler, no dictionary entry
                // and no customization, and the build still continues.
                if (station == null)
                {
                    continue;
                }
                
                station.SetModel(step);
                // If two steps share an id, the later station replaces the earlier one in the
                // lookup and in the view list.
                _idToStation[step.Id] = station;
                station.ClickMapStation += stepClick;
                

                if (station.Model.Type == AdventuresStepType.MachineWin)
                {
                    // The cast assumes every MachineWin station is an AdventuresMapGameStation;
                    // any other type throws InvalidCastException.
                    machineViewsList.Add((AdventuresMapGameStation)station);
                }

                if (station.Model.Type == AdventuresStepType.BonusReward)
                {
                    // Only the last BonusReward station is kept; if there is none, chestView stays
                    // null and is passed on as null.
                    chestView = (AdventuresMapPrizeStation)station;
                }

                // If several steps report as current, the last one wins the road position.
                if (fullInfo.IsCurrentStep(step.Id))
                {
                    currentStep = step;
                }
            }

            _view.FillSteps(_idToStation.Values);
            _view.SetRoadPosition(currentStep.Position);

            return await CustomizeStations(machineViewsList, chestView);
        }
        private async Task<bool> CustomizeStations(List<AdventuresMapGameStation> machineViewsList, ICustomizableViewItem chestView)
        {
            var customizationCommand = _commandFactory.Get<IDynamicAssetsCustomizationCommand>();
            // Machine ids are de-duplicated so each icon asset is requested once, while every
            // machine station view is passed for customization under the All strategy.
            var machinesCustomizationResult = await customizationCommand.CustomizeManyAsMediaByPriority(
                _customMachinesAssetKey,
                "ADVENTURES_MACHINE_ICONS",
                machineViewsList.Select(m => m.MachineStepModel.MachineId.ToString()).Distinct().ToArray(),
                machineViewsList.ToArray(),
                DynamicAssetsCustomizationStrategy.All,
                _stopToken);

            if (_stopToken.IsCancellationRequested)
            {
                return false;
            }

            // The chest is customized from the main asset key with the AtLeast(0) strategy, unlike
            // the All strategy used for the machines.
            var chestCustomizationResult = await customizationCommand.CustomizeAsMedia(
                _mainAssetKey,
                AdventuresDynamicAssetsComposer.ChestImageAssetsList,
                chestView,
                DynamicAssetsCustomizationStrategy.AtLeast(0),
                _stopToken);

            if (_stopToken.IsCancellationRequested)
            {
                return false;
            }

            // Both customizations must succeed; for example, machines true and chest false gives
            // false.
            return machinesCustomizationResult && chestCustomizationResult;
        }

        /// <summary>
        /// Picks the first pay station in the CurrenUnlock state and shows its hint, unless the
        /// settings already record the hint as seen.
        /// </summary>
        private void SetupTapMeTooltip(MissionFullInfoModel fullInfo)
        {
            if (_adventuresSettings?.HasSeenTapMeNotification)
            {
                return;
            }

            var firstUnlockedPaystation = 
                fullInfo.Steps.FirstOrDefault(x =>
                    ((x.Type == AdventuresStepType.MoneyPayment) || (x.Type == AdventuresStepType.VipPayment)) &&
                   (x.State == AdventuresStepState.CurrenUnlock));

            if (firstUnlockedPaystation != null)
            {
                // Stored even when the station is absent from the lookup; RemoveTapMeTooltip then
                // only records the hint as seen.
                _firstPaystationId = firstUnlockedPaystation.Id;

                // The cast assumes pay-station views implement ITapMeTooltipView.
                if (_idToStation.ContainsKey(_firstPaystationId))
                {
                    ((ITapMeTooltipView)_idToStation[_firstPaystationId]).SwitchTapMeTooltip(true);
                }
            }
        }

        /// <summary>
        /// Runs when a pay-station tooltip is prepared; it hides the hint and stores the seen flag,
        /// so SetupTapMeTooltip skips the hint on later builds.
        /// </summary>
        private void RemoveTapMeTooltip()
        {
            if (_adventuresSettings?.HasSeenTapMeNotification || _firstPaystationId == UndefinedStationId)
            {
                return;
            }

            if (_idToStation.TryGetValue(_firstPaystationId, out var station))
            {
                ((ITapMeTooltipView)station).SwitchTapMeTooltip(false);
            }

            // The flag is written even when the station is not in the lookup, so the hint is not
            // offered again.
            _adventuresSettings.HasSeenTapMeNotification.Value = true;
        }

        /// <summary>
        /// Returns whether the id was known; an unknown id does nothing and returns false.
        /// </summary>
        public async Task<bool> SwitchStationToState(long stationId, AdventuresStepState toState)
        {
            var stationExist = _idToStation.TryGetValue(stationId, out var station);

            if (stationExist)
            {
                await station.SwitchState(toState);
            }

            return stationExist;
        }

        /// <summary>
        /// The road animates from fromPosition to the station's position first, and only then does
        /// the station switch to Unlocked.
        /// </summary>
        public async Task<bool> AnimateStationActivation(int fromPosition, long stationId)
        {
            var stationExist = _idToStation.TryGetValue(stationId, out var station);

            if (stationExist)
            {
                await _view.AnimateRoad(fromPosition, station.Position);
                await station.SwitchState(AdventuresStepState.Unlocked);  
            }

            return stationExist;
        }

        /// <summary>
        /// Passes a snapshot array of the stations currently in the lookup.
        /// </summary>
        public Task AnimateSteps()
        {
            return _view
                .AnimateSteps(_idToStation.Values.ToArray());
        }

        /// <summary>
        /// An unknown id returns an already completed task and does not scroll.
        /// </summary>
        public Task ScrollToStation(long currentStepId)
        {
            Task scrollToStationTask = TaskUtils.CompletedTask;

            if (_idToStation.TryGetValue(currentStepId, out var station))
            {
                scrollToStationTask = _view.CenterToPosition(station.Position);
            }

            return scrollToStationTask;
        }

        /// <summary>
        /// The hint is removed before the tooltip is attached, so opening any pay-station tooltip
        /// marks the hint as seen.
        /// </summary>
        public AdventuresPayStationTooltip PrepareTooltip(AdventuresPayStationTooltip tooltip, int position)
        {
            RemoveTapMeTooltip();
            _view.SetTooltipParent(tooltip, position);
            return tooltip;
        }

        public void HideUi()
        {
            _view.HideUi();
        }
        
        public void ShowUi()
        {
            _view.ShowUi();
        }

        public void SetJackpotMode()
        {
            _view.SetJackpotMode();
        }

        /// <summary>
        /// Autofac delegate factory: callers supply only the token and asset keys, and the
        /// container resolves the remaining constructor parameters.
        /// </summary>
        public delegate AdventuresMapProcessor Factory(
            CancellationToken stopToken,
            string mainAssetKey,
            string customMachinesAssetKey);
    }
}
