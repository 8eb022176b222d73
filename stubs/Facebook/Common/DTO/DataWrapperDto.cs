// Stand-in for Facebook.Common.DTO (the maker's Facebook framework, not in the tree): Graph response shapes that 004 reads with Json.NET.
using System.Collections.Generic;
using Facebook.Common.Model;

namespace Facebook.Common.DTO
{
    public class DataWrapperDto<T>
    {
        public T data { get; set; }
        public PagingDto paging { get; set; }
    }

    public class PagingDto
    {
        public CursorsDto cursors { get; set; }
        public string next { get; set; }
    }

    public class CursorsDto
    {
        public string before { get; set; }
        public string after { get; set; }
    }

    public class FriendDto
    {
        public string id { get; set; }
        public string name { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public bool installed { get; set; }
        public PictureDto picture { get; set; }

        public FacebookFriend ToFriend() => new FacebookFriend
        {
            Id = id,
            FullName = name,
            FirstName = first_name,
            LastName = last_name,
            IsAppUser = installed,
            PictureUrl = picture?.data?.url
        };
    }

    public class PictureDto
    {
        public PictureDataDto data { get; set; }
    }

    public class PictureDataDto
    {
        public string url { get; set; }
    }

    public class PublishedImageDto
    {
        public string uri { get; set; }
    }
}
