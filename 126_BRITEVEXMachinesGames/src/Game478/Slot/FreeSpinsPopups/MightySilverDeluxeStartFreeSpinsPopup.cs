/*
 * Start-free-spins popup that adds a repeat-win text node, looked up by id once at construction,
 * and fills it through SetRepeatWinAmount.
 */
namespace BRITEVEX.Machines.Games.Game478.Slot.FreeSpinsPopups
{
    using System;
    using Monosyne.Content;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using SF.Common.Utils;
    using global::ReelsEngine;
    using TextResources;
    using Machines.Slots.Games.Common.FreeSpinsPopups;
    using UI;

    [MachinesSceneResource]
    internal class MightySilverDeluxeStartFreeSpinsPopup : StartFreeSpinsPopup
    {
        private readonly AbstractNode _repeatWinNode;

        public MightySilverDeluxeStartFreeSpinsPopup(ControlNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _repeatWinNode = RootControlNode.FindById<AbstractNode>("repeat_win");
        }
        
        public MightySilverDeluxeStartFreeSpinsPopup SetRepeatWinAmount(double repeatWinAmount)
        {
            // Every 'Q' in the localized template becomes '#' before string.Format inserts the
            // amount in shorthand form with its fractional part. The popup is returned so calls
            // can be chained.
            var text = string.Format(AppResources.MightySilverback_RepeatWinAmountFreeSpinsDialogueTemplate.Replace('Q', '#'), repeatWinAmount.ToShorthandStringWithFractional());
            TextHelpers.ChangeText(_repeatWinNode, text);

            return this;
        }
    }
}
