/*
 * Refreshes the mascot info for the context's clan before the popup is shown. It runs
 * IUpdateClansMascotInfoCommand with the clan id, a new event id and the stop token, then passes
 * its success flag back. The root presenter shows no popup when that flag is false.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.ClansMascot.Common.Command;
using BRITEVEX.ClansMascot.ShowXPReceived.Context;

namespace BRITEVEX.ClansMascot.ShowXPReceived.Interactor
{
    public class MascotShowXpReceivedInfoInteractor : IMascotShowXpReceivedInfoInteractor
    {
        private readonly IUpdateClansMascotInfoCommand _clansMascotInfoCommand;
        private readonly IMascotShowXpReceivedContext _context;
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotShowXpReceivedInfoInteractor");

        public MascotShowXpReceivedInfoInteractor(
            IUpdateClansMascotInfoCommand clansMascotInfoCommand, 
            IMascotShowXpReceivedContext context)
        {
            _clansMascotInfoCommand = clansMascotInfoCommand;
            _context = context;
        }

        public async Task<bool> UpdateMascotInfo(CancellationToken stopToken)
        {
            // A new GUID is made on every call, so repeated updates never share an event id.
            var eventId = Guid.NewGuid().ToString();
            var isUpdated = await _clansMascotInfoCommand.Execute(_context.ClanId, eventId, stopToken);
            // The failure is only logged here. The root presenter decides what to do with the
            // false result.
            if (!isUpdated)
            {
                Log.Error("Mascot info for XP received popup did not update");
            }

            return isUpdated;
        }
    }
}
