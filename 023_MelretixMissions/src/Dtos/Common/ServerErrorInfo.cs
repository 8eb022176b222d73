namespace Melretix.Missions.Dtos.Common
{
    /// <summary>
    /// Error payload the server returns alongside a failed request.
    /// </summary>
    public class ServerErrorInfo
    {
        /// <summary>
        /// The error code
        /// </summary>
        public short code;

        /// <summary>
        /// An application-oriented error message, as opposed to the transport-oriented phrase associated with value. Some sort of formatting will be used to distinguish the various informations shown in the message.
        /// </summary>
        public string message;

        /// <summary>
        /// The incident id, for tracking purposes.
        /// </summary>
        public string incidentId;
    }
}
