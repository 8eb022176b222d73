// Stand-in for the SF.Common.Rt.BundleProtector namespace, which 125's AddSecondCurrencyButtonCommand imports; no type of it is used there.
namespace SF.Common.Rt.BundleProtector
{
}
