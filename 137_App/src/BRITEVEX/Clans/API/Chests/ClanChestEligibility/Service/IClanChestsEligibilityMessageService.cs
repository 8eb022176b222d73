// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service.IClanChestsEligibilityMessageService is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public partial interface IClanChestsEligibilityMessageService
    {
        void AddMessageToCache(global::BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model.ClanChestsEligibilityModel model);
        global::BRITEVEX.Clans.API.Chests.ClanChestEligibility.Model.ClanChestsEligibilityModel[] GetAndClearMessageCache();
        bool HasMessages { get; }
        event global::System.Action ReceivedNewMessage;
    }
}
