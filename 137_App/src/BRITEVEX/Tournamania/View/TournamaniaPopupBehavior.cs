using System;

namespace BRITEVEX.Tournamania.View
{
    /// <summary>
    /// How the contest popups behave on this device. The popups' intro is a caution that only iOS players are shown
    /// (DisplayIosCaution is handed the intro's show); this program is the Android client, so the intro stays hidden.
    /// </summary>
    public class TournamaniaPopupBehavior
    {
        public void DisplayIosCaution(Action showCaution)
        {
        }
    }
}
