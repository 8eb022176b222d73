// Stand-in for the framework's web image loader (SF.Common.Network): what web image nodes load their picture with.
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace SF.Common.Network
{
    public interface IWebImageLoader
    {
        /// <summary>The picture's file at the URL.</summary>
        Task<Stream> Load(string url, CancellationToken token);

        /// <summary>The picture's file at the URL, however long it takes.</summary>
        Task<Stream> Load(string url) => Load(url, CancellationToken.None);

        /// <summary>The picture's file at the URL, loaded after those asked before it (one at a time).</summary>
        Task<Stream> LoadInQueue(string url, CancellationToken token) => Load(url, token);

        /// <summary>The picture at the URL as an image, scaled as the option asks (125/Saga's island backgrounds); null when
        /// it could not be had.</summary>
        async Task<Monosyne.Images.Image> LoadAsImage(string url, Monosyne.Images.ImageOption option, CancellationToken token)
        {
            using (var picture = await Load(url, token))
            {
                if (picture == null)
                    return null;
                var bytes = new MemoryStream();
                await picture.CopyToAsync(bytes, token);
                return Monosyne.Images.Image.FromBytes(bytes.ToArray(), option);
            }
        }

        /// <summary>The picture's file at the URL, loaded after those asked before it, however long it takes.</summary>
        Task<Stream> LoadInQueue(string url) => LoadInQueue(url, CancellationToken.None);
    }
}
