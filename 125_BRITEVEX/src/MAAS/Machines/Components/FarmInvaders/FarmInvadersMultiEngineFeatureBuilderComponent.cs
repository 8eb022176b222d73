/*
 * Registers one more anticipator presenter name, "twinkAllPreviousWithUfo", with the multi-engine
 * feature builder, and otherwise passes every dependency through to the base unchanged. InitData
 * adds the factory method to mapPresenter before calling the base, so the entry is already present
 * when the base handles the data. The factory reads a JSON object and builds a
 * TwinkAllPreviousUFOStopAnticipatorReelPresenter from its optional anticipator ids and twink
 * pattern.
 */
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;
using EventBus;
using JsonParser.Contract;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Networking.Interfaces;

namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
	public class FarmInvadersMultiEngineFeatureBuilderComponent : MultiEngineFeatureBuilderComponent
	{
		public FarmInvadersMultiEngineFeatureBuilderComponent(
			MultiEngineResponseHolderComponent multiEngineResponseHolderComponent,
			MultiEngineReelEngineComponent multiEngineReelEngineComponent,
			MultiEngineReelConfigComponent multiEngineReelConfigComponent,
			MultiEngineIconModelComponent multiEngineIconModelComponent,
			MultiEngineLineModelComponent multiEngineLineModelComponent,
			MultiEngineLineRendererComponent multiEngineLineRendererComponent,
			Monosyne.Game game,
			BetManager betManager,
			IStartGameConfig startGameConfig,
			AnimationPlayerComponent animationPlayerComponent,
			MultiEngineIconRenderObjectComponent multiEngineIconRenderObjectComponent,
			PromotionsRepositoryComponent promotionsRepositoryComponent,
			ICompositeTotalBet totalBetComponent,
			IJackpot jackpotComponent,
			IEventBusSubscriber eventBusSubscriber,
			IEventBusPublisher eventBusPublisher,
			IViewContextDrivenFramePulseProvider framePulseProvider,
			BRITEVEX.Machines.SlotEngine.Builders.DataBuilder mainBuilder = null )
			: base(
				multiEngineResponseHolderComponent,
				multiEngineReelEngineComponent,
				multiEngineReelConfigComponent,
				multiEngineIconModelComponent,
				multiEngineLineModelComponent,
				multiEngineLineRendererComponent,
				game,
				betManager,
				startGameConfig,
				animationPlayerComponent,
				multiEngineIconRenderObjectComponent,
				promotionsRepositoryComponent,
				totalBetComponent,
				jackpotComponent,
				eventBusSubscriber,
				eventBusPublisher,
				framePulseProvider,
				mainBuilder
			)
		{
		}

		public override void InitData(Dictionary<string, object> data)
		{
			const string AnticipatorPresenterReelTwinkAllPeviousWithUfoName = "twinkAllPreviousWithUfo";

			// The key check keeps a repeated InitData call from adding the same name twice.
			if ( !mapPresenter.ContainsKey( AnticipatorPresenterReelTwinkAllPeviousWithUfoName ) )
			{
				mapPresenter.Add( AnticipatorPresenterReelTwinkAllPeviousWithUfoName,
				                  CreateTwinkAllPreviousWithUfoOnStopAnticipatorReelPresenter );
			}

			// Runs after registration, so the base sees the new name while it processes the data.
			base.InitData( data );
		}

		private static IAnticipatorPresenter CreateTwinkAllPreviousWithUfoOnStopAnticipatorReelPresenter( IJsonToken json )
		{
			Dictionary<string, object> obj = json.ParseJObject();
			// Stays null when "anticipatorsIds" is absent and is then passed on as null.
			int[] ids = null;
			if ( obj.ContainsKey( "anticipatorsIds" ) )
			{
				ids = obj[ "anticipatorsIds" ].GetIntArr();
			}
			// Without "twinkPattern", the default pattern string "twink_reel_{2}_iconid_{3}" is
			// used. The last constructor argument is always false.
			return new TwinkAllPreviousUFOStopAnticipatorReelPresenter( obj.ContainsKey( "twinkPattern" ) ? obj[ "twinkPattern" ].Str() : "twink_reel_{2}_iconid_{3}", ids, false );
		}
	}
}
