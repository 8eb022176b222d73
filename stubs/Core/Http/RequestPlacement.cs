// Stand-in for the framework's Core.Http.RequestPlacement (no part declares it): where an RpcAddress
// puts the request's fields.
namespace Core.Http
{
    public enum RequestPlacement
    {
        /// <summary>The fields are the request's body (a GET sends them in the query string).</summary>
        Body,
        /// <summary>The fields go into the URL's query string.</summary>
        Url,
        Path,
        Query,
        /// <summary>As Url for a form request; a JSON request's object is its body.</summary>
        Header,
        /// <summary>The fields go into the URL's query string (a JSON request's object is its body).</summary>
        QueryString,
        /// <summary>The request's kind decides: a form request's fields go into the URL, a JSON request's object is its body.</summary>
        AutoDetect,
        /// <summary>The fields go into the URL's query string.</summary>
        UrlQuery,
        /// <summary>The request's object is its body, as with Body (072's mobile register and connect calls).</summary>
        Answer = Body,
        /// <summary>The request's fields are its body, as with Body (125/SlotoHeroes's watermark confirm).</summary>
        Post = Body,
        /// <summary>The request's fields are its body, as with Body (066's migrate call).</summary>
        Args = Body,
        /// <summary>The fields go into the URL's query string, as with Url (038's cashback calls).</summary>
        Get = Url,
        /// <summary>The request's fields are its body, as with Body (098's placements and view calls).</summary>
        RequestBody = Body,
        /// <summary>The fields go into the URL's query string, as with Url (098's personalized-ads call).</summary>
        RequestUrl = Url,
        /// <summary>The request's fields are its body, as with Body (123's gift card call).</summary>
        frd = Body,
        /// <summary>The fields go into the URL's query string, as with Url (125's SkuMania configuration call).</summary>
        QueryParameter = Url,
        /// <summary>The request's fields are its body, as with Body (125's user score call).</summary>
        HttpBody = Body,
        /// <summary>The address is the path as given; a form request's fields go into the URL, as with Url (125's time challenges calls).</summary>
        Absolute = Url,
        /// <summary>The request's fields are its body, as with Body (125's second currency calls).</summary>
        Context = Body,
        /// <summary>The request's fields are its body, sent as a form, as with Body (047's double mini-game calls).</summary>
        DataForm = Body,
        /// <summary>The fields go into the URL's query string, as with Url (125's bundles call).</summary>
        Uri = Url,
        /// <summary>The request's fields are its body, as with Body (125's coupon calls).</summary>
        Prod = Body,
        /// <summary>The fields go into the URL's query string, as with Url (125's widgets call).</summary>
        LangUrl = Url,
        /// <summary>The fields go into the URL's query string, as with Url (040's clan challenges list calls).</summary>
        Client = Url,
        /// <summary>The request's object is its body, as with Body (040's challenge reward collect call).</summary>
        Server = Body,
        /// <summary>The request's fields are its body, as with Body (044's communal jackpot calls).</summary>
        BODY = Body,
        /// <summary>The request's fields are its body, as with Body, at the address the server config gives (125/AlbumRecompletion's calls).</summary>
        ServerConfig = Body,
        /// <summary>The request's fields are its body, as with Body, at the game server (094's hero game calls).</summary>
        GameServer = Body,
        EncryptedBody,
        EncryptedParameter,
        QueryParams,
        /// <summary>The request's object is its content, as with Body (042's tournament reward collect).</summary>
        Content = Body,
        /// <summary>The address is the path as given; a form request's fields go into the URL, as with Url (125/ShinyChallenge's calls).</summary>
        URLPath = Url,
        Component,
        Origin,
        Proxy,
        UrlPath,
        URLParameters = Url,
        /// <summary>The request's fields are its body, as with Body (125/XHunt's pass payment page call, a form).</summary>
        DataStream = Body,
        /// <summary>The request's fields are its body, as with Body (125/SicBo's calls, sent as a form).</summary>
        Custom = Body
    }
}
