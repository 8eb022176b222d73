// The SF.Data.Bindings.Controls namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace SF.Data.Bindings.Controls
{
}
