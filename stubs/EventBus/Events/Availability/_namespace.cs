// Stand-in for the namespace EventBus.Events.Availability (the event bus framework's availability events):
// 125's SellCommissionBonusConfiguration imports it; no type of it is used in the build.
namespace EventBus.Events.Availability
{
}
