// Stand-in written from the program's callers: namespace ApiCommunication.API.Infra.Payload is used here but not held by this program.

namespace ApiCommunication.API.Infra.Payload
{
}
