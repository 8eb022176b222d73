// Stand-in for the framework namespace SF.Common.EventStreaming: 133's AndroidBasicModule and
// AndroidThirdPartiesModule import it; no type of it is used in the build.
namespace SF.Common.EventStreaming
{
}
