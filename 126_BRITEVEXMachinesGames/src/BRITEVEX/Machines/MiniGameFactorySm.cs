/*
 * Maps slot game ids to the mini-game or bonus scenario types used by this factory, and hands that
 * table to the base class through the overridden Minigames property. The table is first built with
 * plain integer keys in the field initializer. The constructor then copies it so that key lookups
 * follow the injected ISlotIdComparer. The lifetime scope is only passed on to the base
 * constructor.
 */
using System;
using System.Collections.Generic;
using Autofac;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines
{
    public class MiniGameFactorySm : MiniGameFactoryBase
    {
        /// <summary>
        /// Several ids point at a type from another game's namespace, so one type can serve more
        /// than one id. For example, 467 reuses the 435 scenario, 479 reuses the 396 scenario, and
        /// 385 uses MiniGame297. Keys must stay distinct both as integers and under the comparer
        /// applied in the constructor.
        /// </summary>
        private readonly Dictionary<int, Type> _customMiniGames = new Dictionary<int, Type>
        {
            {3, typeof (Games.Game003.MiniGame3)},
            {7, typeof (Games.Game007.MiniGame7)},
            {11, typeof (Games.Game011.MiniGame11)},
            {15, typeof (Games.Game015.MiniGame.MiniGame)},
            {17, typeof (Games.Game017.MiniGame.MiniGame)},
            {40, typeof (Games.Game040.MiniGame.MiniGame)},
            {49, typeof (Games.Game049.MiniGame49)},
            {265, typeof (Games.Game265.MiniGame.MiniGame)},
            {296, typeof (Games.Game296.MiniGame296)},
            {367, typeof (Games.Game367.MiniGame.MiniGame)},
            {376, typeof (Games.Game376.MiniGame.GrandPhoenixMiniGame)},
            {381, typeof (Slots.Games.Game381.Bonus.BonusScenario)},
            {385, typeof (Slots.Games.Game297.MiniGame297)},
            {391, typeof (Games.Game391.MiniGame.PandaBonusGame)},
            {392, typeof (Games.Game392.Bonus.Civiltreasures2BonusScenario)},
            {394, typeof (Games.Game394.Bonus.BonusScenario)},
            {395, typeof (Games.Game395.Bonus.CrazyTrainBonusScenario)},
            {396, typeof (Games.Game396.Bonus.CloverAdventureBonusScenario)},
            {398, typeof (Games.Game398.Bonus.PrinceBonusGame)},
            {400, typeof (Games.Game400.Bonus.FuHaiBonusGame)},
            {403, typeof (Games.Game403.Bonus.MammothBonusScenario)},
            {407, typeof (Games.Game407.Bonus.SorcererElementsBonusScenario)},
            {411, typeof (Games.Game411.Bonus.SixTigersBonusScenario)},
            {418, typeof (Games.Game418.Bonus.CartelRoyaleBonusScenarioSwitcher)},
            {423, typeof (Games.Game423.Bonus.MontezumaBonusScenario)},
            {424, typeof (Games.Game424.Bonus.RubyTreasureBonusScenario)},
            {425, typeof (Games.Game425.Bonus.FuFuFlipBonusGameScenario)},
            {427, typeof (Games.Game427.Bonus.SmashomaniaBonusScenario)},
            {428, typeof (Games.Game428.Bonus.RiseOfTheTigerBonusRoundsScenario)},
            {435, typeof (Games.Game435.Bonus.SugarSevenBonusGameScenario)},
            {438, typeof (Games.Game438.Bonus.UnfortunateMonstersBonusScenario)},
            {442, typeof (Games.Game442.Bonus.Crystal.JackpotDestinyBonusScenarioSwitcher)},
            {457, typeof (Games.Game457.Bonus.RobinHoodBonusScenario)},
            {467, typeof (Games.Game435.Bonus.SugarSevenBonusGameScenario)},
            {479, typeof (Games.Game396.Bonus.CloverAdventureBonusScenario)},
            {482, typeof (Games.Game392.Bonus.Civiltreasures2BonusScenario)},
            {484, typeof (Games.Game400.Bonus.FuHaiBonusGame)},
            {485, typeof (Games.Game403.Bonus.MammothBonusScenario)},
            {486, typeof (Games.Game486.Bonus.HighLifeDiamondsBonusScenario)},
            {501, typeof (Games.Game501.Bonus.FangsAndRosesBonusScenarioSwitcher)},
            {513, typeof (Games.Game513.Bonus.LetMagicHappenBonusScenario)},
            {514, typeof (Games.Game486.Bonus.HighLifeDiamondsBonusScenario)},
            {519, typeof (Games.Game519.MiniGame)},
            {521, typeof (Games.Game521.Bonus.PartyAndSpinBonusScenario)}
        };

        public MiniGameFactorySm(ILifetimeScope lifetimeScope, ISlotIdComparer idComparer) : base(lifetimeScope)
        {
            // Field initializers run before this body, so the literal table already exists here
            // and is replaced by a copy keyed through idComparer. If the comparer treats two
            // listed ids as equal, the copy throws ArgumentException. A null comparer falls back
            // to default integer equality.
            _customMiniGames = new Dictionary<int, Type>(_customMiniGames, idComparer);
        }

        /// <summary>
        /// Returns the same dictionary instance on every call, so any change a caller makes to it
        /// persists for the life of this factory.
        /// </summary>
        protected override Dictionary<int, Type> Minigames
        {
            get { return _customMiniGames; }
        }
    }
}
