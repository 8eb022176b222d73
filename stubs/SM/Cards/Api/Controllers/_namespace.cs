// Stand-in for the SM.Cards.Api.Controllers namespace, which 122's board reward controller imports; no type of it is used there.
namespace SM.Cards.Api.Controllers
{
}
