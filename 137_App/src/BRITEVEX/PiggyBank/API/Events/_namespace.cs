// The program's own BRITEVEX.PiggyBank.API.Events namespace, which 125/PiggyBank imports; no type of it is used there.
namespace BRITEVEX.PiggyBank.API.Events
{
}
