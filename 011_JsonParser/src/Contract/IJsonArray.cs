/*
 * Adds positional lookup by integer index to the general token contract.
 */
namespace JsonParser.Contract
{
    public interface IJsonArray : IJsonToken
    {
        IJsonToken this[int index] { get; }
    }
}
