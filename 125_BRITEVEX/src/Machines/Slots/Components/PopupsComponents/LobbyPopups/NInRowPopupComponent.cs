/*
 * Picks the symbol for an N-in-a-row popup from a spin's winning lines. A line qualifies when it
 * has enough icon positions and a positive win, and qualifying lines are tried from the highest
 * paying down. Each line's positions are mapped to drawable icon ids, and the first id that
 * IsIdCorrect accepts becomes the popup icon; when nothing qualifies, empty info is returned.
 * Fields can be configured from a data dictionary.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Common;
// using BRITEVEX.Factories; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.Machines.Common.ProjectServices.Analytics;
using BRITEVEX.Machines.Common.ProjectServices.Analytics.EventArguments;
using BRITEVEX.Machines.Slots.Components.Common;
using BRITEVEX.Machines.UI;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotTournaments;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.SlotTournaments.Model.Response;
using BRITEVEX.SlotTournaments.Model.Utils;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups
{
    [Obsolete("Use XInRowPopupComponent")]
    public class NInRowPopupComponent : XInRowPopupComponentBase, IFeatureCore
    {
        public NInRowPopupComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, CommandFactory commandFactory, IFeatureProvider featureProvider, IInGameNotificationsRepositoryProducer inGameNotificationsRepository, EventBusExtensions.Commands.GenericCommandProxy commandProxy) : base(uiFactory, loadingOverlayFactory, commandFactory, featureProvider, inGameNotificationsRepository, commandProxy)
        {
        }

        public override PopupIconInfo GetIconId(SpinResponseEx response)
        {
            // CollectAdditionalInfo runs only when the response has at least one win line.
            if (response.WinLines.Count > 0)
            {
                CollectAdditionalInfo(response);
                var matchedWinLines = GetMatchedWinLines(response);
                if (matchedWinLines.Any())
                {
                    return GetIconId(matchedWinLines, response);
                }
            }

            return PopupIconInfo.Empty;
        }

        protected virtual Line[] GetMatchedWinLines(SpinResponseEx response)
        {
            // Example: with MinIconsForRowPopup at 4, a 3-icon line winning 10 and a 5-icon line
            // winning 50, only the 5-icon line is kept. The descending sort makes the richest line
            // the first one checked.
            return response.WinLines.Where(p => p.IconsIndexes.Count >= Params.MinIconsForRowPopup && p.WinAmount > 0).OrderByDescending(p => p.WinAmount).ToArray();
        }

        protected virtual PopupIconInfo GetIconId(Line[] winLines, SpinResponseEx response)
        {
            foreach (var winLine in winLines)
            {
                int[] drawIconIds = ToIconDrawIds(response, winLine);
                foreach (var drawIconId in drawIconIds)
                {
                    if (IsIdCorrect(drawIconId, Params, drawIconIds))
                    {
                        // Count is the number of icon positions in the line, not the number of
                        // matching ids.
                        return new PopupIconInfo { Index = drawIconId, Size = GetIconSize(), Count = GetIconsCount(winLine) };
                    }
                }
            }
            return PopupIconInfo.Empty;
        }

        protected virtual int[] ToIconDrawIds(SpinResponseEx response, Line winLine)
        {
            int[] icons = new int[winLine.IconsIndexes.Count];
            for (int i = 0; i < winLine.IconsIndexes.Count; i++)
            {
                // Each line entry is a position on the visible reels, converted to the icon drawn
                // there.
                icons[i] = ToIconDrawId(response.ViewReels, winLine.IconsIndexes[i]);
            }
            return icons;
        }

        protected virtual int GetIconsCount(Line winLine)
        {
            return winLine.IconsIndexes.Count;
        }

        public virtual void InitData(Dictionary<string, object> data)
        {
            // Sets fields of this instance from the dictionary entries.
            JsonUtils.SetFieldsFor(this, data);
        }
    }
}
