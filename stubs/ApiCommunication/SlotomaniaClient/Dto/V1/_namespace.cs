// Stand-in written from the program's callers: namespace ApiCommunication.SlotomaniaClient.Dto.V1 is used here but not held by this program.

namespace ApiCommunication.SlotomaniaClient.Dto.V1
{
}
