// Stand-in for the namespace Core.Notifier, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace Core.Notifier
{
}
