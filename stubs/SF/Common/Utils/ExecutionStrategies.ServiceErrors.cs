// Stand-in for the framework's execution strategies (SF.Common.Utils.ExecutionStrategies), continued: retry behind a
// service error popup (the given title, text and button, as the generic popup shows them) while the call fails with an
// error the filter (if any) accepts; the call is made again when the player taps the button, and answers defaultValue
// when the player closes the popup otherwise or the token ends the wait.
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Common;
using BRITEVEX.CommonViews.Popups;
using SF.Common.UI;

namespace SF.Common.Utils
{
    public partial class ExecutionStrategies
    {
        public Func<Task<T>> RetryWithServiceErrorPopup<T, TException>(Func<Task<T>> func, IViewContext viewContext, T defaultValue,
            CancellationToken cancellationToken, PopupTextDescriptor texts, Func<TException, bool> filter = null) where TException : Exception
        {
            return async () =>
            {
                while (true)
                {
                    try
                    {
                        return await func();
                    }
                    catch (TException e) when ((filter == null || filter(e)) && _uiFactory != null && viewContext != null)
                    {
                        Log.Warn($"A service error, asking the player to retry: {e.Message}");
                    }
                    var popup = _uiFactory.CreateAndInitialize<GenericPopup>().WithOneButton(texts.ButtonText, texts.Title, texts.Message);
                    using (popup)
                    {
                        var shown = await viewContext.Show(popup, cancellationToken);
                        if (!shown.IsCompleted || cancellationToken.IsCancellationRequested || shown.Value != GenericPopupResult.Ok)
                            return defaultValue;
                    }
                }
            };
        }
    }
}
