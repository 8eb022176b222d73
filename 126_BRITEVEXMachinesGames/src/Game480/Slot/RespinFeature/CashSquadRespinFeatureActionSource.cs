/*
 * Adapts the cash-slot respin action source for this machine. The welcome coin-grab step is a
 * series that starts two other features by id. Emotion sounds are gathered by name from the sound
 * scene at initialization.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Games.Game480.Slot.CoinGrab;
using BRITEVEX.Machines.Games.Game480.Slot.CoinGrab.Components;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.Features.ReelActionLocking.Dto;
using BRITEVEX.AnimationActions;

namespace BRITEVEX.Machines.Games.Game480.Slot.RespinFeature
{
	class CashSquadRespinFeatureActionSource : CashSlotRespinFeatureActionSource
	{
		const string SoundNamePattern = "emotion_{0}";
		protected override AbstractIntervalAction GetWelcomeCoinGrabPopup(IFeatureViewDto currentFeatureViewDto)
		{
			// The series starts CashSquadMultiPopupFeatureId first and then
			// CashSquadFeatureQueueId; the view DTO argument is not used.
			return new SeriesAction(
				new StartFeatureAction("CashSquadMultiPopupFeatureId", 0, SlotEventDispatcher, null),
				new StartFeatureAction("CashSquadFeatureQueueId", 0, SlotEventDispatcher, null)
			);
		}

		protected override void InitEmotionSounds(IFeatureInitializeContext featureInitializeContext)
		{
			// The sound scene needs a ContainerNode named emotion. Its children matching the
			// emotion_{0} pattern become EmotionCoinsGrabSounds.
			var emotionContainer = featureInitializeContext.SoundScene.BfSearch<ContainerNode>("emotion");
			EmotionCoinsGrabSounds = emotionContainer.GetAllChildByPattern<AbstractNode>(SoundNamePattern);
		}

	}

}
