// Stand-in for the SM.Limits.API.Settings namespace, which 122's board reward controller imports; no type of it is used there.
namespace SM.Limits.API.Settings
{
}
