// Stand-in for the namespace SF.Logging.Interface, which 125/ShinyChallenge's loading interactor imports; no type of it is used there.
namespace SF.Logging.Interface
{
}
