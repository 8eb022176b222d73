/*
 * Runs a bonus game that plays on its own animation channel instead of inside this component. On
 * bonus entry, StartBonus raises BonusStart with the restore flag. When bonus games are stored and
 * UseBonusManager is on, it also starts the bonus feature. It then waits for a StartFeatureAction
 * to finish on the external channel before OnBonusGameFinished closes the bonus. OnInitialize
 * installs the feature managers that BonusFeature later looks up. InitData reads the two
 * configuration switches that control recovery and the bonus manager.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Core;
using XLog;

namespace BRITEVEX.Machines.Slots.Components
{
    public class StartExternalBonusGameComponent : SlotComponentBase, IStartBonusGameHandler, IIgnoreBonusGame
    {
        public StartExternalBonusGameComponent(
            MachinesEventAggregator eventAggregator,
            AnimationPlayerComponent animationPlayerHolder,
            BonusGameStorageComponent bonusGameStorageComponent,
            IManageableFeatureProvider manageableFeatureProvider)
        {
            _eventAggregator = eventAggregator;
            _bonusGameStorageComponent = bonusGameStorageComponent;
            _manageableFeatureProvider = manageableFeatureProvider;
            AnimationPlayer = animationPlayerHolder.AnimationPlayer;
        }

        protected override void OnStart()
        {
            // Every start begins in non-restore mode; only HandleBonusRecoveryEntered sets the
            // flag.
            _isRestore = false;
            base.OnStart();
        }

        public bool HandleBonusEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            if (IsControllerAlive)
            {
                StartBonus();
                // StartBonus raises BonusStart synchronously before its first await. The flag has
                // therefore already been read when this line clears it.
                _isRestore = false;
            }

            return true;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Bonus features get the external managers, while minigames get empty managers under
            // their own key.
            _manageableFeatureProvider.SetManager(FeatureKey.BonusManagerId,
                new ExternalBonusFeatureManagers());
            
            _manageableFeatureProvider.SetManager(FeatureKey.MinigameManagerId,
                new EmptyFeatureManagers());
        }

        /// <summary>
        /// Looked up from the provider on every access rather than cached.
        /// </summary>
        protected IManageableFeature BonusFeature => _manageableFeatureProvider.GetFeatureById(FeatureKey.BonusManagerId);

        protected virtual Task OnBonusGameFinished()
        {
            // Asks the response modifier to reset IsBonus when the bonus exits, so the finished
            // response no longer counts as a bonus.
            var modifySpinInfoDto = new ModifyResponseDto
            {
                ResetIsBonusOnExit = true
            };

            ResponseModifier.Modify(CurrentResponse, modifySpinInfoDto);

            // The end-of-bonus event is dispatched before the state machine resumes, and
            // BonusEnded is raised last.
            GameEnvironment.SlotEventDispatcher.Dispatch(global::BRITEVEX.Machines.Controllers.Events.EndBonusPopupCompleteEvent.Default);
            StateMachine.Resume();
            _eventAggregator.BonusEnded.Raise();

            return Task.CompletedTask;
        }

        protected virtual async Task StartBonus()
        {
            _eventAggregator.BonusStart.Raise(_isRestore);
            
            // Both conditions are needed: stored bonus games and the useBonusManager switch. The
            // animation channel below plays in either case.
            if (_bonusGameStorageComponent.HasBonusGames && UseBonusManager)
            {
                BonusFeature.Start();
            }
            
            // Waits until every action on the external bonus channel has finished; DisposeToken
            // ends the wait when the component is disposed.
            await AnimationPlayer.PlayAndWaitForChannelFinished(
                ExternalBonusGameChannelId,
                new StartFeatureAction("BonusGameFeature", 0, GameEnvironment.SlotEventDispatcher, null),
                DisposeToken);
            
            // The component may have been torn down during the wait; in that case the finish steps
            // are skipped.
            if (!IsControllerAlive)
                return;
            
            await OnBonusGameFinished();
        }

        public override void InitData(Dictionary<string, object> data)
        {
            base.InitData(data);
            // A missing key leaves the field at false. Convert.ToBoolean accepts true, "true" or
            // "True", but throws on a string such as "yes".
            if (data.ContainsKey("resumeOnBonusRecovery"))
                ResumeOnBonusRecovery = System.Convert.ToBoolean(data["resumeOnBonusRecovery"]);
            if (data.ContainsKey("useBonusManager"))
                UseBonusManager = System.Convert.ToBoolean(data["useBonusManager"]);
        }

        public bool HandleBonusRecoveryEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            _isRestore = true;
            // When this is off, nothing here resumes the state machine after recovery.
            if (ResumeOnBonusRecovery)
                StateMachine.Resume();

            return true;
        }

        public Task IgnoreBonus()
        {
            // Nothing is sent to the server; the returned task is already complete.
            return Task.CompletedTask;
        }

        protected readonly MachinesEventAggregator _eventAggregator;
        protected bool _isRestore;

        protected readonly BRITEVEX.AnimationPlayer.Contracts.IChannelControllable AnimationPlayer;
        /// <summary>
        /// Channel on which StartBonus plays the bonus action and then waits for it to finish.
        /// </summary>
        protected const string ExternalBonusGameChannelId = "ExternalBonusGameChannelId";
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(StartExternalBonusGameComponent));
        private readonly BonusGameStorageComponent _bonusGameStorageComponent;
        private readonly IManageableFeatureProvider _manageableFeatureProvider;
        public bool ResumeOnBonusRecovery;
        public bool UseBonusManager;
    }
}
