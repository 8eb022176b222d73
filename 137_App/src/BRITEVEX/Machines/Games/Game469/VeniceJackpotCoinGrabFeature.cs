// Written from the program's callers: BRITEVEX.Machines.Games.Game469.VeniceJackpotCoinGrabFeature (machine 469's coin-grab feature topic) is used
// here but not held by this program. No caller shows the values; the topic and the close-all-popups event are named after themselves, and
// machine 469's own popups are what they address.
namespace BRITEVEX.Machines.Games.Game469
{
    public static class VeniceJackpotCoinGrabFeature
    {
        public const string NameSpace = "VeniceJackpotCoinGrabFeature";

        public const string CloseAllPopupsEventId = "CloseAllPopups";
    }
}
