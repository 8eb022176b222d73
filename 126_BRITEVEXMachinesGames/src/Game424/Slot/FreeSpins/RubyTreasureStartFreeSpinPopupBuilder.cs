/*
 * Wraps another start-free-spins popup builder and fills game-specific text after the inner
 * builder has created the popup. It writes the number of wild reels for the response's wild-reels
 * mode, picks the wording state of the "additional_information" node from that count, and writes
 * the game-fields mode into "reel_games_text".
 */
using SF.Common.UI;

using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;

using Monosyne.Events;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

using ReelsEngine.BaseGame.StateMachine.States;

namespace BRITEVEX.Machines.Games.Game424.Slot.FreeSpins
{
    using TextHelpers = Monosyne.Ext.Utils.TextHelpers;
    internal class RubyTreasureStartFreeSpinPopupBuilder : IFreeSpinPopupBuilder
    {
        private readonly IFreeSpinPopupBuilder _builder;

        public RubyTreasureStartFreeSpinPopupBuilder(IFreeSpinPopupBuilder builder)
        {
            _builder = builder;
        }

        public virtual FreeSpinsPopupBase CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null)
        {
            // Only currentResponse is passed on; startGameResponse is ignored.
            var popup = _builder.CreatePopup(factory, currentResponse: currentResponse);
            var wildReelsText = popup.Content.Root.FindById<BitmapTextNode>("wild_reels_text");
            // The count is the length of the reel-index array that the mapping holds for the
            // response's wild-reels mode.
            var wildReelsCount = RubyTreasureConstants.
                FreeSpinsWildReelsIndexesMapping[RubyTreasureUtils.GetWildReelsMode(currentResponse)].Length;

            TextHelpers.ChangeText(wildReelsText, wildReelsCount);
            popup.Content.Root.FindById<ControlNode>("additional_information").StateMachine.SendEvent(
                new ParamEvent<string>(string.Format("win{0}", wildReelsCount > 1 ? 1 : 0)));
            
            TextHelpers.ChangeText(popup.Content.Root.FindById<BitmapTextNode>("reel_games_text"), RubyTreasureUtils.GetGameFieldsMode(currentResponse));

            return popup;
        }
    }
}
