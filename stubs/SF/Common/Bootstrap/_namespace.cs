// Stand-in for the namespace SF.Common.Bootstrap, which 041 (the mascot views) imports; no type of it is used there.
namespace SF.Common.Bootstrap
{
}
