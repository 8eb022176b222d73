// Stand-in for the framework's timing helpers namespace (SF.Common.Logging.Stopwatch): 079's login controller imports
// it and uses none of its types.
namespace SF.Common.Logging.Stopwatch
{
}
