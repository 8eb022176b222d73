/*
 * Supplies fixed settings for an additional personal jackpot panel: a holder id, one key-to-text
 * mapping, and the event id that disposes the panel. PanelInfo builds a new dictionary on every
 * read.
 */
using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models
{
    public class MolezillaSocialBonusGameJackpotPanelInfo : IAdditionalPersonalJackpotPanelInfo
    {
        public string HolderId => "ObservableView";

        public Dictionary<string, string> PanelInfo => new Dictionary<string, string>
        {
            { "molezilla_4", "txt_jackpot_molezilla4" }
        };

        public string DisposeEventId => "DisposeJackpotPanel";
    }
}
