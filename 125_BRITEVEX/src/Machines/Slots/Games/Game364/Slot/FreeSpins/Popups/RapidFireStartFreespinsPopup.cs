/*
 * Start-free-spins popup for Rapid Fire that fills the partitioned popup with bonus results. The
 * constructor looks up four scene nodes by name. WithAdditionalInfo takes a bonus response, sets
 * the items state, writes the bet multiplier into two text nodes and moves the free-spins node to
 * a state named after the spin count, then returns the popup for chaining.
 */
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.UI.Popups;
using Core.Controllers.Infra.Events;
using System;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.FreeSpins.Popups
{
    [MachinesSceneResourceAttribute("slot/popups/freespins/start/scene.object")]
    public class RapidFireStartFreespinsPopup: PartitionedStartFreespinsPopup
    {
        private readonly AbstractNode _txtMultiplier;
        private readonly AbstractNode _txtFsMultiplier;
        private readonly ControlNode _fsWin;
        private readonly ControlNode _items;

        public RapidFireStartFreespinsPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
            // The node names must match the scene, and the lookups run only once, at construction.
            _txtMultiplier = _sceneObject.BfSearch<AbstractNode>("txt_multiplier");
            _txtFsMultiplier = _sceneObject.BfSearch<AbstractNode>("txt_fsMultiplier");
            _fsWin = _sceneObject.BfSearch<ControlNode>("fsWin");
            _items = _sceneObject.BfSearch<ControlNode>("items");
        }

        public PartitionedStartFreespinsPopup WithAdditionalInfo(CommonResponse response)
        {
            // bonusFsWon is true only when bonusFinishType equals 2, and it drives both the items
            // state and the deduction below.
            var bonusFsWon = response.bonusFinishType == 2;
            SetItemsState(bonusFsWon);

            var multiplier = Convert.ToInt64(response.GetBonusPrizeValueByType(t => t.type == "FREE_SPINS_BET_MULTIPLIER"));
            SetMultipliersValues(multiplier);

            long prizeValue = Convert.ToInt64(response.GetBonusPrizeValueByType(t => t.type == "SIMPLE_FREE_SPINS"));
            // Example: a prize of 15 gives state "fs10" when bonusFsWon and "fs15" otherwise, so
            // the fsWin node needs a state with the resulting name.
            SetFreeSpins(bonusFsWon ? prizeValue - 5: prizeValue);

            return this;
        }

        private void SetItemsState(bool bonusFsWon)
        {
            // When false, the items node keeps whatever state it already has, because nothing
            // resets it.
            if (bonusFsWon)
            {
                _items.ToState("win1");
            }
        }

        private void SetMultipliersValues(long multiplier)
        {
            // A multiplier of 3 fills this pattern as 3x and the second pattern as X3.
            _txtMultiplier.ChangeText(
                "{0}x",
                multiplier
            );

            _txtFsMultiplier.ChangeText(
                "X{0}",
                multiplier
            );
        }

        private void SetFreeSpins(long freeSpins)
        {
            _fsWin.ToState(string.Format("fs{0}", freeSpins));
        }
    }
}
