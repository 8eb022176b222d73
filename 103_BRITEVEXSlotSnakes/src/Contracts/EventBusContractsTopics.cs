/*
 * Topic names for the event bus; every board subscription and publish in the controller uses
 * SMSlotSnakesTopic.
 */
namespace BRITEVEX.SlotSnakes.Contracts
{
  internal static class EventBusContractsTopics
  {
    public const string SMSlotSnakesTopic = "BRITEVEX.SlotSnakes";
    public const string SMSocialLiftTopic = "BRITEVEX.SocialLift";
    public const string InternalSlotTopic = "InternalSlot";
    public const string SMMachinesTopic = "BRITEVEX.Machines";
  }
}
