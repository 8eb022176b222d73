using System;
using Core;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Profile.Common.View
{
    /// <summary>The profile editor: the name field with its characters left, the avatar shown, and the save button.</summary>
    public interface IProfileView : IContentViewWithResult<bool, AbstractNode>
    {
        event Action<string> NameChanged;

        event Action SaveClicked;

        event Action<OperationResult<bool>> Closed;

        Size AvatarSize { get; }

        void SetName(string name);

        void SetNameState(bool isValid);

        void SetAvailableNameCharCount(string availableNameCharCount);

        void SetUserImage(string image);

        void EnableSaveButton(bool enabled);
    }
}
