/*
 * Writes the starting prize pool of each reels jackpot into the scene when the component
 * initializes. OnInitialize fills any unset calculator or factory with its default, builds a
 * ReelsJackpotModelDto from the start-game config, start-game response, bet manager and
 * AllJackpotIds, and then sets the text of each visible jackpot's node. The public setters must be
 * assigned before initialization; SlotComponents370 sets the ids, the calculator and the info
 * factory, so only the DTO factory falls back to its default.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsReelsJackpot
{
    class FancyCatsReelsJackpotComponent : SlotComponentBase
    {
        private readonly BetManager _betManager;
        private readonly IStartGameConfig _startGameConfig;

        public IReelsJackpotPrizePoolCalculator PrizePoolCalculator { protected get; set; }
        public IReelsJackpotModelDtoFactory DtoFactory { protected get; set; }
        public IReelsJackpotModelInfoFactory InfoFactory { protected get; set; }
        public int[] AllJackpotIds { protected get; set; }

        public FancyCatsReelsJackpotComponent(BetManager betManager, IStartGameConfig startGameConfig)
        {
            _betManager = betManager;
            _startGameConfig = startGameConfig;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Order matters: the DTO builder below is handed these three objects directly, so the
            // defaults must be in place before it is created.
            InitPrizePoolCalculator();
            InitDtoFactory();
            InitInfoFactory();

            var jackpotDto = BuildReelsJackpotDto();
            SetReelsJackpotInitialValues(jackpotDto);
        }

        private void InitInfoFactory()
        {
            if (InfoFactory == null)
            {
                InfoFactory = new ReelsJackpotModelInfoFactory();
            }
        }
        private void InitDtoFactory()
        {
            if (DtoFactory == null)
            {
                DtoFactory = new ReelsJackpotModelDtoFactory();
            }
        }

        private void InitPrizePoolCalculator()
        {
            if (PrizePoolCalculator == null)
            {
                PrizePoolCalculator = new ReelsJackpotPrizePoolCalculator();
            }
        }

        private void SetReelsJackpotInitialValues(ReelsJackpotModelDto dto)
        {
            // Prize pools are read by position i in JackPotInfos; hidden entries are skipped but
            // still advance i, so each visible node receives the value at its own position.
            for (int i = 0; i < dto.JackPotInfos.Count; i++)
            {
                if (dto.JackPotInfos[i].IsVisible)
                {
                    // The node is found by the entry's ResourceId anywhere under the root scene.
                    GameEnvironment.RootScene.BfSearch<AbstractNode>(dto.JackPotInfos[i].ResourceId).ChangeText(dto.GetCurrentPrizePool(i));
                }
            }
        }

        private ReelsJackpotModelDto BuildReelsJackpotDto()
        {
            var dtoBuilder = new ReelsJackpotDtoBuilder(_startGameConfig, StartGameResponse, null, _betManager, AllJackpotIds);

            dtoBuilder.SetPrizePoolCalculator(PrizePoolCalculator);
            dtoBuilder.SetDtoFactory(DtoFactory);
            dtoBuilder.SetInfoFactory(InfoFactory);

            return dtoBuilder.Build();
        }
    }
}
