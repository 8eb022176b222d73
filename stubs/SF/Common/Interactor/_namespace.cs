// Stand-in for the namespace SF.Common.Interactor, which 125/ShinyChallenge's assets keys and error popup providers imports; no type of it is used there.
namespace SF.Common.Interactor
{
}
