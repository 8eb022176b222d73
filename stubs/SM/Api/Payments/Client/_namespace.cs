// Stand-in for the SM.Api.Payments.Client namespace, which 125/SlotoStore imports; no type of it is used there.
namespace SM.Api.Payments.Client
{
}
