// Stand-in for the EventBus.Serializable.Messages namespace, which 125/SlotoHeroes's lobby and machine controllers import; no type of it is used there.
namespace EventBus.Serializable.Messages
{
}
