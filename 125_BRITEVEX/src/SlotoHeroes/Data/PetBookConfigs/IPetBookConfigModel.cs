/*
 * Pet book config contract: fast-serializable, and parses a JSON token into a config model.
 */
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.Data.PetBookConfigs
{
    public interface IPetBookConfigModel : IFastSerializable
    {
        IPetBookConfigModel ParseConfigLikeObj(JsonParser.Contract.IJsonToken jsonToken);
    }
}
