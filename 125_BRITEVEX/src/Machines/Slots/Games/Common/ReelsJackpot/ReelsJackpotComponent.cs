/*
 * Scene component that fills the reels-jackpot prize pool labels from start-game data when it
 * initializes. The prize pool calculator, DTO factory and info factory can be injected through
 * their setters; any left null get a default instance during OnInitialize. That happens before the
 * InitJackpotItems hook, which does nothing here, and before the DTO is built, so subclasses can
 * set AllJackpotIds in that hook. BuildReelsJackpotDto hands the config, start-game response, bet
 * manager, jackpot ids and the three collaborators to a ReelsJackpotDtoBuilder.
 */
using BRITEVEX.Machines.Slots.Components;
using SlotBetManager = BRITEVEX.Machines.BetManager;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using Monosyne.Scene.V3;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot
{
    internal class ReelsJackpotComponent : SlotComponentBase
    {
        protected readonly SlotBetManager BetManager;

        protected readonly IStartGameConfig StartGameConfig;

        public IReelsJackpotPrizePoolCalculator PrizePoolCalculator { protected get; set; }

        public IReelsJackpotModelDtoFactory DtoFactory { protected get; set; }

        public IReelsJackpotModelInfoFactory InfoFactory { protected get; set; }

        /// <summary>
        /// Passed straight to the builder; nothing here assigns it, so it stays null unless set
        /// through the setter or by a subclass.
        /// </summary>
        public int[] AllJackpotIds { protected get; set; }

        public ReelsJackpotComponent(SlotBetManager betManager, IStartGameConfig startGameConfig)
        {
            BetManager = betManager;
            StartGameConfig = startGameConfig;
        }

        /// <summary>
        /// Order matters: collaborators must exist before BuildReelsJackpotDto passes them to the
        /// builder, and label text is set only once the DTO exists.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            InitPrizePoolCalculator();
            InitDtoFactory();
            InitInfoFactory();
            InitJackpotItems();
            var dto = BuildReelsJackpotDto();
            SetReelsJackpotInitialValues(dto);
        }

        protected virtual void InitJackpotItems()
        { }

        /// <summary>
        /// Assigned only when nothing was injected, so a setter call made before OnInitialize wins
        /// over the default.
        /// </summary>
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
        
        /// <summary>
        /// Only visible entries get text; each label is found by breadth-first search for the
        /// info's ResourceId, and the loop index selects the matching prize pool.
        /// </summary>
        protected virtual void SetReelsJackpotInitialValues(ReelsJackpotModelDto dto)
        {
            for (int index = 0; index < dto.JackPotInfos.Count; index++)
            {
                var info = dto.JackPotInfos[index];
                if (info.IsVisible)
                {
                    GameEnvironment.RootScene.BfSearch(info.ResourceId).ChangeText(dto.GetCurrentPrizePool(index));
                }
            }
        }

        protected ReelsJackpotModelDto BuildReelsJackpotDto()
        {
            var builder = new ReelsJackpotDtoBuilder(StartGameConfig, StartGameResponse, null, BetManager, AllJackpotIds);
            builder.SetPrizePoolCalculator(PrizePoolCalculator);
            builder.SetDtoFactory(DtoFactory);
            builder.SetInfoFactory(InfoFactory);
            return builder.Build();
        }
    }
}
