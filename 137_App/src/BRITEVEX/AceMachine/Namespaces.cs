// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine.
// Namespaces its files import that hold nothing the built files use.
namespace BRITEVEX.AceMachine.Common.View { }
