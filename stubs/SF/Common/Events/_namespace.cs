// Stand-in for the SF.Common.Events namespace, which 130's StepSpinProgressController imports; no type of it is used there.
namespace SF.Common.Events
{
}
