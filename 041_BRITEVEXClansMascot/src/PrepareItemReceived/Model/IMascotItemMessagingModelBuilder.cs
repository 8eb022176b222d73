/*
 * Builds a messaging model from its DTO, the model that the prepare command takes.
 */
using BRITEVEX.ClansMascot.PrepareItemReceived.Model.Dto;

namespace BRITEVEX.ClansMascot.PrepareItemReceived.Model
{
    
    public interface IMascotItemMessagingModelBuilder
    {
        MascotItemMessagingModel Build(MascotItemMessagingDto dto);
    }
}
