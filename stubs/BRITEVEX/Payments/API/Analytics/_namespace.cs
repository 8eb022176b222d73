// Stand-in for the BRITEVEX.Payments.API.Analytics namespace, which 125/PiggyBank imports; no type of it is used there.
namespace BRITEVEX.Payments.API.Analytics
{
}
