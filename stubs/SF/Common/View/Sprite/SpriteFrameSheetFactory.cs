// Stand-in for the framework's sprite sheet factory (SF.Common.View.Sprite.SpriteFrameSheetFactory): reads the stream's
// bytes into a sheet.
using System.IO;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne.Sprite;

namespace SF.Common.View.Sprite
{
    public class SpriteFrameSheetFactory : ISpriteFrameSheetFactory
    {
        public SpriteFrameSheet Create(Stream stream)
        {
            using (var bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return new SpriteFrameSheet(bytes.ToArray());
            }
        }
    }

    public class SpriteFrameSheetFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SpriteFrameSheetFactory>().As<ISpriteFrameSheetFactory>().SingleInstance();
        }
    }
}
