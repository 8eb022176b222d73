/*
 * Holds the per-presentation values that the mascot components share. All of them are set once in
 * the constructor and are read-only after that.
 */
using System.Threading;

namespace BRITEVEX.ClansMascot.Character.Context
{
    internal class ClansMascotCharacterContext: IClansMascotCharacterContext
    {
        #region Properties

        public string ClanId { get; }
        
        public string ViewType { get; }
        
        /// <summary>
        /// This single source is shared: the cancellation interactor cancels it, and the
        /// cancellation presenter registers its teardown callback on its token.
        /// </summary>
        public CancellationTokenSource CancellationTokenSource { get; }
        
        public string PresentationId { get; }

        public string ViewContextId { get; }

        #endregion

        #region Constructors

        public ClansMascotCharacterContext(string clanId, string viewType, CancellationTokenSource cancellationTokenSource, string presentationId, string viewContextId)
        {
            ClanId = clanId;
            ViewType = viewType;
            CancellationTokenSource = cancellationTokenSource;
            PresentationId = presentationId;
            ViewContextId = viewContextId;
        }

        #endregion
    }
}
