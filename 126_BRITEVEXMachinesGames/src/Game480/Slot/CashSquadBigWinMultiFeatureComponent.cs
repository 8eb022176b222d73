/*
 * Shows the mega-win popup when the engine switches back to the regular reels mode after the last
 * respin of a sequence that ended with a win. It does not show the popup when that round also
 * finished free spins. HandleEvent tests this on each ChangeEngineRespinFeature event and always
 * passes the event on to the base. The popup itself is deferred to the next frame's action pass.
 */
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using Monosyne.Components;
using Monosyne.Threading;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
// using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents.FS; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Common.Sounds.Abstract;
using BRITEVEX.Machines.Slots.IG.Common;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using SM.Xsolla.GameAssets.Result;

namespace BRITEVEX.Machines.Games.Game480.Slot
{
    internal class CashSquadBigWinMultiFeatureComponent : BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        private readonly MegaWinPopupComponent _megaWinComponent;
        private readonly int _regularModeId;

        public CashSquadBigWinMultiFeatureComponent(MegaWinPopupComponent megaWinComponent)
        {
            _megaWinComponent = megaWinComponent;
            // Looked up once, at construction, from the "regular" entry. HandleEvent compares each
            // event's IntEventData value against it.
            _regularModeId = CashSquadConstants.DefaultReelsModeIds["regular"];
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.TryGetSimpleEventData(e, "ChangeEngineRespinFeature", out IntEventData data) &&
                data.Value == _regularModeId &&
                CurrentResponse.Respin.WasLastRespin && 
                CurrentResponse.WinType != global::BRITEVEX.Machines.Networking.Model.WinType.WIN_TYPE_NONE &&
                !CurrentResponse.Spin.WasFreeSpinsLastRound)
            {
                // The returned task is not awaited, so base.HandleEvent runs before the popup
                // appears.
                ShowBigMegaWinPopup();
            }

            return base.HandleEvent(e);
        }

        private async Task ShowBigMegaWinPopup()
        {
            // Defers the popup to the game's next-frame action pass rather than showing it inside
            // the event handler.
            await SwitchContext.To(GameEnvironment.RootScene.Game.NextFrameActionPass);
            await _megaWinComponent.ShowPopup(CurrentResponse);
        }
    }
}
