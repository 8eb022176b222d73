// Stand-in for the namespace SF.Common.Network.ErrorHandling, which 109's error presenters import; no type of it is used there.
namespace SF.Common.Network.ErrorHandling
{
}
