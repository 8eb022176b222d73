// Stand-in for the SF.Common.Registration.Services.Interfaces namespace, which 125's SecondCurrencyBalanceController imports; no type of it is used there.
namespace SF.Common.Registration.Services.Interfaces
{
}
