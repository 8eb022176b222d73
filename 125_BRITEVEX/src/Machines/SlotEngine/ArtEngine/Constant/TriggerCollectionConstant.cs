/*
 * Builds the art engine's trigger table, a dictionary from each slot event or animation-hook name
 * to its own ArtEngineRegister. Each register gets a separate Lazy around the same dispatcher
 * factory. That factory runs only when a Lazy's Value is first read, and once per register rather
 * than once per table. The names cover reel-engine events, state-machine entry and exit events,
 * and feature-animation and build hooks. Many of them have a twin with an Old or .Old suffix,
 * which is a separate key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Constant
{
    /// <summary>
    /// Used through its static method, and the class holds no instance state.
    /// </summary>
    public class TriggerCollectionConstant
    {
        /// <summary>
        /// Each call builds a new dictionary with new registers, so two callers never share
        /// register state; a null factory makes the first Lazy constructor throw
        /// ArgumentNullException.
        /// </summary>
        public static Dictionary<string, ArtEngineRegister> CreateTriggerCollection(Func<ISlotEventDispatcher> getLazySlotEventDispatcher)
        {
            // Keys must stay unique, because ToDictionary throws ArgumentException on a duplicate
            // name. Lookups use the default ordinal, case-sensitive string comparer, so
            // "ReelEngine.ReelStopped" and "ReelEngine.ReelStoppedOld" are distinct entries.
            // Adding a trigger means adding one string here, and the same projection creates its
            // register.
            return new[]
            {
                "ReelEngine.ReelStopped",
                "GetFeatureAnimationBeforeWinLines",
                "StateMachine.BeginFreeSpins.ParamedEntered",
                "StateMachine.BeginFreeSpins.ParamedExited",
                "StateMachine.EndOfFreeSpins.ParamedEntered",
                "StateMachine.EndOfFreeSpins.Exited",
                "StateMachine.BeginMakeRequest.ParamedEntering",
                "StateMachine.FreeSpinRecovery.Entered",
                "StateMachine.Scatter.ParamedEntered",
                "OnEndOfFreeSpinsEntered",
                "OnStartFreespins",
                "OnStartRespins",
                "Machine.EndOfFreeSpins.Exited",
                "AddInitAnimationsEventId",
                "BuildEndFreeSpinToIdle",
                "MiniGameBuildStartAnimation",
                "MiniGameBuildResponseAnimation",
                "GetFeatureAnimationDuringGeneralWinLines",
                "StartBonusGame",
                "GetFeatureAnimationDuringReelsStart",
                "GetFeatureAnimationBeforeReelsStop",
                "GetFeatureAnimationAfterReelsStop",
                "StateMachine.InitToIdle.Finished",
                "GetFeatureAnimationAfterWinLines",
                "BuildInitToFreeSpinRecovery",
                "BuildBeginFreeSpinToFreeSpin",
                "InitToIdle",
                "BuildInitToBonusRecovery",
                "BuildBonusToIdleAnimation",
                "BuildBonusToScatterAnimation",
                "BuildBonusToBeginFreeSpinAnimation",
                "GetFeatureAnimationAfterReelsStopOld",
                "GetFeatureAnimationBeforeReelsStopOld",
                "ReelEngine.ReelDirectionChangeOld",
                "ReelEngine.ReelStoppedOld",
                "StateMachine.ImmediatelyStop.EnteredOld",
                "StateMachine.Idle.ExitedOld",
                "StateMachine.MakeRequest.EnteredOld",
                "StateMachine.FreeSpin.ExitedOld",
                "StateMachine.Stop.ExitedOld",
                "StateMachine.BeginMakeRequest.EnteringOld",
                "StateMachine.BeginFreeSpins.ExitedOld",
                "GetFeatureAnimationBeforeExplodeAnimationOld",
                "StateMachine.BeginFreeSpins.EnteringOld",
                "GetFeatureAnimationBeforeLineAnimationOld",
                "GetFeatureAnimationBeforeAutoSpinReelsStopOld",
                "GetFeatureAnimationBeforeFreespinReelsStopOld",
                "GetFeatureAnimationBeforeScatterLineAnimationOld",
                "CreateStartSpinAnimation.Old",
                "StateMachine.ChangeState.Regular.Old",
                "StateMachine.ChangeState.RegularFreeSpins.Old",
                "StateMachine.ChangeState.ToFreeSpins.Old",
                "StateMachine.ChangeState.ToDefault.Old",
                "Respin.Old",
                "InitGame.Old",
                "BuildTriggerEnableBPAction",
                "BuildTriggerAnimationBeforeSkippableAction",
                "BuildTriggerRegularAnimationAfterSkippableAction",
                "BuildTriggerBonusAnimationAfterSkippableAction",
                "BuildTriggerAnimationNoSkippableActions",
                "StateMachine.BeginRespins.EnterAction",
                "StateMachine.RespinsRecovery.EnterAction",
                "StateMachine.EndOfRespins.EnterAction",
                "GameEnvironment.SlotState.StartGeneralFreeSpins.Old",
                "GameEnvironment.SlotState.StopGeneralFreeSpins.Old",
                "GetFeatureAnimationAfterGeneralWinLines",
                "StateMachine.Idle.Entering",
                "StateMachine.BonusToFreeSpin",
                "GetFeatureAnimationBeforeReelsStart",
                "BuildStopToEndRespins",
            }.ToDictionary(k => k, v => new ArtEngineRegister(new Lazy<ISlotEventDispatcher>(getLazySlotEventDispatcher)));
        }
    }
}
