/*
 * Defines the indicator states and the ace challenge progress screen, which combines the spin
 * indicator with a content view that returns Unit. The screen raises open-machine and keep-playing
 * clicks and takes background and holder nodes. It shows card progress text, a float progress
 * value and milestone rewards, and sets the state and fill of each numbered indicator. It also
 * plays or stops an effect, shows recompletion state and shows the mementos text.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.View
{

    public enum IndicatorState
    {
        Active,
        NotActive,
        SemiActive,
    }

    public interface IAceChallengeProgressView: IAceSpinIndicatorView, IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action OpenMachineClicked;
        event Action KeepPlayingClicked;

        void SetBackground(AbstractNode node);
        void SetHolder(AbstractNode node);
        void SetKeepPlaying(bool enabled);
        void UpdateCardsInfo(string progressTxt);
        void UpdateProgress(float progress);
        void UpdateMilestoneData(List<AceMilestoneRewardModel> milestoneRewardModels);
        void SetMilestoneIndicationState(int indicator, IndicatorState state);
        void FillIndicator(int indicator, bool filled);
        void PlayEffect();
        void StopEffect();
        void SetRecompletionEnabled(bool enabled);
        void SetRecompletionState(string iterationStr, bool single);
		void ShowMementosText();
	}
    
}
