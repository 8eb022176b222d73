// Stand-in for the Influx namespace, which 125/PetBook imports; no type of it is used there.
namespace Influx
{
}
