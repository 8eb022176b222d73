/*
 * IsValid tests a builder key, and Build works with a data builder, a message and math.
 */
namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IArtEngineBuilder
    {
        bool IsValid(string keyBuilder);
        void Build(IDataBuilder builder, IDataMessage resp, IArtEngineMath math);
    }
}
