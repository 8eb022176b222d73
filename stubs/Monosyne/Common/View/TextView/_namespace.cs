// Stand-in for the namespace Monosyne.Common.View.TextView, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace Monosyne.Common.View.TextView
{
}
