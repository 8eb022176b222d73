/*
 * Declares a disposable clan status message source with explicit Initialize and Deinitialize
 * calls, a MessageReceived event, lookups of any or approved messages, removal, and asynchronous
 * confirmation by unique id.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Messages.Model;

namespace BRITEVEX.Clans.Arena.Messages.Interface
{
    public interface IClanStatusMessagesService: IDisposable
    {
        event Action MessageReceived;

        void Initialize();
        
        void Deinitialize();
        
        bool HasAnyMessage { get; }

        ClanStatusMessageModel GetMessage();

        void RemoveMessage(ClanStatusMessageModel messageToRemove);

        /// <summary>
        /// Approved messages have their own check and getter alongside the general ones.
        /// </summary>
        bool HasApprovedMessage { get; }

        ClanStatusMessageModel GetApprovedMessage();

        Task ConfirmMessage(string uniqueId);
    }
}
