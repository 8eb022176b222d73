/*
 * Reads the visible text of the three error dialog nodes, which the view returns as fallback lines
 * for the intro, completion and losing dialogs.
 */
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CasinoGuard.ChallengePopup.View
{
    public partial class CasinoGuardChallengePopup
    {
        public string TxtDialogLosingEndErrorText => _txtDialog_LosingEndError.GetVisualText();
        public string TxtDialogIntroErrorText => _txtDialog_IntroError.GetVisualText();
        public string TxtDialogEndErrorText => _txtDialog_EndError.GetVisualText();
    }
}
