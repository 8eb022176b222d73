// Stand-in for the EventBus.Serializable.Extensions namespace, which 018's SlotoBucks and Stories controllers and 125 PetBook import; no type of it is used there.
namespace EventBus.Serializable.Extensions
{
}
