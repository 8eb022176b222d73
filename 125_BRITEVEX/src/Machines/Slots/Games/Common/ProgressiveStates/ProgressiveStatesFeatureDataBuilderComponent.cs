/*
 * Watches each spin request and announces whether progressive states advanced. OnStart hooks the
 * MakeRequest state's ParamedExited event, which passes the current and previous spin responses.
 * When CheckIsFeature passes, CalculateFeatureData compares the states and builds the DTO. Every
 * handled exit ends with a ProgressiveStatesFeatureEvent dispatched down through Parent, with a
 * null DTO whenever there is no feature.
 */
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates
{
    public class ProgressiveStatesFeatureDataBuilderComponent : SlotComponentBase
    {
        /// <summary>
        /// Only replaced when a spin yields a feature. A later spin without one changes only
        /// IsFeature, so check IsFeature before trusting this value.
        /// </summary>
        public ProgressiveStatesFeatureDto ProgressiveStatesFeatureDto;
        public bool IsFeature;

        protected override void OnStart()
        {
            base.OnStart();
            GameEnvironment.GameStateMachine.MakeRequest.ParamedExited += MakeRequestOnParamedExited;
        }

        protected override void OnStop()
        {
            // Unsubscribing in OnStop keeps a stopped component from handling further request
            // exits.
            GameEnvironment.GameStateMachine.MakeRequest.ParamedExited -= MakeRequestOnParamedExited;
            base.OnStop();
        }

        protected void MakeRequestOnParamedExited(SpinResponseEx current, SpinResponseEx previous)
        {
            if (CheckIsFeature(current, previous))
            {
                CalculateFeatureData(current, previous);
            }
            else
            {
                IsFeature = false;
                Parent.DispatchDivingEvent(new ProgressiveStatesFeatureEvent(IsFeature, null));
            }
        }

        /// <summary>
        /// By default a spin is considered whenever the slot is in free spins, whatever the
        /// responses hold. Subclasses override this to use the responses.
        /// </summary>
        protected virtual bool CheckIsFeature(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            return GameEnvironment.SlotState.IsFreespins;
        }

        /// <summary>
        /// A state is collected only if it is active now, is found by id in the previous response,
        /// and has a different currentProgress. For example, current id 3 at progress 5 and
        /// previous id 3 at 4 is collected; equal progress, or no id 3 before, is skipped. A null
        /// previous response or previous state array collects nothing.
        /// </summary>
        protected virtual void CalculateFeatureData(SpinResponseEx currentSpinResponseEx, SpinResponseEx previousSpinResponseEx)
        {
            bool isFeature = false;
            var durableValues = new List<ProgressiveStateFeatureInfo>();

            if (currentSpinResponseEx != null && currentSpinResponseEx.ProgressiveStates != null)
            {
                for (int i = 0; i < currentSpinResponseEx.ProgressiveStates.Length; i++)
                {
                    NreProgressiveState currentProgressiveState = currentSpinResponseEx.ProgressiveStates[i];
                    if (currentProgressiveState.isActive && (previousSpinResponseEx != null && previousSpinResponseEx.ProgressiveStates != null))
                    {
                        NreProgressiveState previousProgressiveState = GetProgressiveStateById(previousSpinResponseEx.ProgressiveStates, currentProgressiveState.id);
                        if (previousProgressiveState != null)
                        {
                            if (currentProgressiveState.currentProgress != previousProgressiveState.currentProgress)
                            {
                                durableValues.Add(CreateProgressiveStateDto(currentProgressiveState));
                            }
                        }
                    }
                }
            }

            // At least one changed state is needed to turn the spin into a feature.
            if (durableValues.Count > 0)
            {
                ProgressiveStatesFeatureDto = CreateProgressiveStatesFeatureDto(durableValues);
                isFeature = true;
            }

            IsFeature = isFeature;
            if (IsFeature)
            {
                Parent.DispatchDivingEvent(new ProgressiveStatesFeatureEvent(IsFeature, ProgressiveStatesFeatureDto));
            }
            else
            {
                Parent.DispatchDivingEvent(new ProgressiveStatesFeatureEvent(IsFeature, null));
            }
        }

        protected virtual ProgressiveStatesFeatureDto CreateProgressiveStatesFeatureDto(List<ProgressiveStateFeatureInfo> progressiveStateFeatureInfos)
        {
            return new ProgressiveStatesFeatureDto(progressiveStateFeatureInfos.ToArray());
        }

        /// <summary>
        /// Override point for subclasses that need a derived info type per state.
        /// </summary>
        protected virtual ProgressiveStateFeatureInfo CreateProgressiveStateDto(NreProgressiveState nreProgressiveState)
        {
            return new ProgressiveStateFeatureInfo(nreProgressiveState);
        }

        /// <summary>
        /// Linear search that returns the first state with the id, or null if there is none. The
        /// array must not be null; the caller checks this first.
        /// </summary>
        protected NreProgressiveState GetProgressiveStateById(NreProgressiveState[] progressiveStates, int id)
        {
            NreProgressiveState state = null;

            for (int i = 0; i < progressiveStates.Length; i++)
            {
                if (progressiveStates[i].id == id)
                {
                    state = progressiveStates[i];
                    break;
                }
            }

            return state;
        }
    }
}
