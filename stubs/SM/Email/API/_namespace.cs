// Stand-in for the SM.Email.API namespace, which 122's board reward controller imports; no type of it is used there.
namespace SM.Email.API
{
}
