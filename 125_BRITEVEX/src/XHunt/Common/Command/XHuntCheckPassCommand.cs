/*
 * Fetches the chase by id from the XHunt service and returns whether the user holds a pass for it;
 * nothing is cached here, so each call makes a service request.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.XHunt.Common.Service;

namespace BRITEVEX.XHunt.Common.Command
{
    public class XHuntCheckPassCommand : IXHuntCheckPassCommand
    {
        private readonly IXHuntService _xHuntService;

        public XHuntCheckPassCommand(IXHuntService xHuntService)
        {
            _xHuntService = xHuntService;
        }

        public async Task<bool> Execute(string chaseId, CancellationToken token)
        {
            var chase = await _xHuntService.GetChase(chaseId);
            return chase.hasPass;
        }
    }
}
