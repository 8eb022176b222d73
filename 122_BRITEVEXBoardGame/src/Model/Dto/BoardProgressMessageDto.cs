/*
 * Goal progress payload; BoardProgressNotifyService handles only messages whose packageId is
 * "gametokens".
 */
namespace BRITEVEX.BoardGame.Model.Dto {
    public class BoardProgressMessageDto {
        public string ruleId;
        public string userState;
        public string goal;
        public string packageId;
        public string laneId;
        public long ruleEngineNotificationTs;
    }
}
