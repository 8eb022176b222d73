/*
 * Defines the contract that turns machine DTOs fetched from the server into machine models.
 */
namespace BRITEVEX.Games.Api
{
    using API.Model;

    public interface IMachinesModelBuilder
    {
        MachineModel[] Build(MachineDto[] dtos);
    }
}
