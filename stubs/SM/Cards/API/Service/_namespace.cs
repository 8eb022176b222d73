// Stand-in for the SM.Cards.API.Service namespace, which 125/SlotoStore imports; no type of it is used there.
namespace SM.Cards.API.Service
{
}
