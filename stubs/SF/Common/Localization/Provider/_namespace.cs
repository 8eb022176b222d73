// Stand-in for the SF.Common.Localization.Provider namespace, which 125's SkuHandler icon factories import; no type of it is used there.
namespace SF.Common.Localization.Provider
{
}
