/*
 * Holds the input for opening the clan arena: a flow type plus flow data, where the data is a base
 * ArenaFlowData or a subclass carrying an invited clan id or the lobby content to open first.
 */
using BRITEVEX.Clans.Arena.Navigation;

namespace BRITEVEX.Clans.Arena.Controller.Params
{
    public class ArenaFlowData
    {
        public ArenaFlowData() { }
    }

    public class ArenaInviteFlowData : ArenaFlowData 
    {
        public string InvitedClanId { get; }
        
        public ArenaInviteFlowData(string invitedClanId)
        {
            InvitedClanId = invitedClanId;
        }
    }

    public class ArenaRegularFlowData : ArenaFlowData
    {
        public ClanNavigationType BeginLobbyContent { get; }
        
        public ArenaRegularFlowData(ClanNavigationType beginLobbyContent)
        {
            BeginLobbyContent = beginLobbyContent;
        }
    }
    
    public class ClanArenaInputParams
    {
        public ArenaFlowType FlowType { get; }

        public ArenaFlowData FlowData { get; }

        public ClanArenaInputParams(ArenaFlowType flowType, ArenaFlowData flowData = null)
        {
            FlowType = flowType;
            // Null flow data is replaced by an empty base instance, so FlowData is never null.
            FlowData = flowData ?? new ArenaFlowData();
        }
    }
}
