// Stand-in for Browser.Ng.Dialogs.DialogMessages: texts the browser dialog shows around failed loads.
namespace Browser.Ng.Dialogs
{
    public class DialogMessages
    {
        public string RetryMessage { get; set; }
    }
}
