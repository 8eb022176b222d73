// Stand-in for the namespace Monosyne.Layouts, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace Monosyne.Layouts
{
}
