// Stand-in for the EventBus.Dto namespace, which 125's UserInfoService imports; no type of it is used there.
namespace EventBus.Dto
{
}
