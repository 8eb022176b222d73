// Stand-in for the namespace EventBus.Events.Navigation, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace EventBus.Events.Navigation
{
}
