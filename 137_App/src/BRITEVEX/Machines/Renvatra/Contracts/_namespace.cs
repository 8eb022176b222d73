// The namespace several machine files import (their room-state contracts stand in BRITEVEX.Machines.Contracts); it holds no type.
namespace BRITEVEX.Machines.Renvatra.Contracts
{
}
