// Stand-in for the SF.Common.Dispatching.RequestDispatching.Api namespace, which 125/PetBook imports; no type of it is used there.
namespace SF.Common.Dispatching.RequestDispatching.Api
{
}
