// Stand-in for the namespace Java.Math, which 120's RemoteBidder imports; no type of it is used.
namespace Java.Math
{
}
