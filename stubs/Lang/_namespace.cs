// Stand-in for the namespace Lang, which 041 (the mascot views) imports; no type of it is used there.
namespace Lang
{
}
