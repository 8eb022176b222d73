/*
 * Contract for items that supply their own title and message strings.
 */
namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface
{
    public interface IInboxDynamicTextsProvider
    {
        string Title { get;  }
        string Message { get;  }
    }
}
