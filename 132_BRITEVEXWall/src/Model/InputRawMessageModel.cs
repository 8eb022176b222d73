/*
 * Outgoing user text for a wall, passing the wall id along with the fixed "COMMON" and "UserText"
 * values to its base.
 */
namespace BRITEVEX.Wall.Model
{
    public class InputRawMessageModel : OutputMessageModelBase
    {
        public static readonly InputRawMessageModel Empty = new InputRawMessageModel(string.Empty, string.Empty);

        public string TextBody { get; }
        
        public InputRawMessageModel(string textBody, string wallId) : base("COMMON", wallId, "UserText")
        {
            TextBody = textBody;
        }
    }
}
