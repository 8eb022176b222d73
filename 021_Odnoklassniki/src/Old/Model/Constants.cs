using Odnoklassniki.Api.Model;

namespace Odnoklassniki.Old.Model
{
    public class Constants
    {
        public const string LoginHostName = "https://connect.ok.ru";
        public const string ConnectUrl = "https://connect.ok.ru";
        public const string Comma = ",";

        /// <summary>
        /// These permissions are given to every session created at sign-in, whatever was actually
        /// granted.
        /// </summary>
        public static readonly Permission[] Permissions = { Permission.AppInvite, Permission.GetEmail, Permission.GroupContent, Permission.PhotoContent, Permission.ValuableAccess, Permission.VideoContent, Permission.LongAccessToken };
        /// <summary>
        /// Format template: doubled braces are literal braces, {0} takes the text and {1} takes the
        /// URL; the caller escapes the values for JSON.
        /// </summary>
        public static readonly string PostToWallAttachment = "{{\"media\":[{{\"type\":\"text\",\"text\":\"{0}\"}},{{\"type\":\"link\",\"url\":\"{1}\"}}]}}";
    }
}
