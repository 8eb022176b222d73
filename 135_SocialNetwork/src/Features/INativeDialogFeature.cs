using System;
using System.Threading.Tasks;

namespace SocialNetwork.Features
{
    /// <summary>
    /// Lets a client react around dialogs shown by the network's own SDK.
    /// </summary>
    public interface INativeDialogFeature
    {
        /// <summary>
        /// Callback set by client. This callback will be invoked before showing dialogs
        /// provided by Social Network SDK (for example login dialog, messaging dialog etc)
        /// </summary>
        event Func<Task> NativeDialogOpened;

        /// <summary>
        /// Callback set by client. This callback will be invoked after closing dialogs
        /// provided by Social Network SDK (for example login dialog, messaging dialog etc)
        /// </summary>
        event Func<Task> NativeDialogClosed;
    }
}
