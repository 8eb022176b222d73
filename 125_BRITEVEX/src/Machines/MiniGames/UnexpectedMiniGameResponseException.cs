/*
 * Exception for unexpected minigame server data; its message combines the game id, the caller's
 * text and an ObjectDumper dump of the whole response.
 */
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.MiniGames
{
    using System;
    using ApiCommunication.Utils;

    public class UnexpectedMiniGameResponseException : Exception
    {
        public UnexpectedMiniGameResponseException(int gameId, string message, CommonResponse response)
            : base(string.Format("Unexpected data from server for minigame #{0}. {1}. Response: \n{2}", gameId, message, ObjectDumper.Dump(response)))
        {

        }
    }
}
