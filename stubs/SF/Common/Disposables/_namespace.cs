// Stand-in for the SF.Common.Disposables namespace, which 125's MyDailyTreat asset preloading imports; no type of it is used there.
namespace SF.Common.Disposables
{
}
