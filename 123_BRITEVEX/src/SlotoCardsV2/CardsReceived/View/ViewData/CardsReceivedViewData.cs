/*
 * Bundles what the cards-received popup displays: the indicated cards, the ribbon texts, the share
 * checkbox setting, whether the popup closes itself, whether the ace button appears, and the ace
 * spins data. Each value is set once in the constructor and exposed through a get-only property.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsBingo.API;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using SF.Common;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData
{
    public class CardsReceivedViewData
    {
        public IReadOnlyCollection<IndicatedCardViewData> Cards { get; }
        public CardsReceivedTextsModel RibbonText { get; }
        public SettingProperty<bool> ShareValueHolder { get; }
        public bool IsAutoClose { get; }
        public bool ShowAceButton { get; }
        public int SpinsTotalAmount { get; }
        public GetAceSpinsCommandResponse SpinsMap { get; }



        /// <summary>
        /// CreateClansViewData passes false for showAce and default values for both spins
        /// arguments.
        /// </summary>
        public CardsReceivedViewData(IReadOnlyCollection<IndicatedCardViewData> cards, CardsReceivedTextsModel ribbonText, SettingProperty<bool> shareValueHolder, bool isAutoClose, bool showAce, int spinsTotal, GetAceSpinsCommandResponse spinsMap)
        {
            Cards = cards;
            RibbonText = ribbonText;
            ShareValueHolder = shareValueHolder;
            IsAutoClose = isAutoClose;
            ShowAceButton = showAce;
            SpinsTotalAmount = spinsTotal;
            SpinsMap = spinsMap;
        }
    }
}
