// Stand-in for the texts of the Volo.Abp account module, which no registry serves here.
namespace Volo.Abp.Account.Localization;

public class AccountResource
{
}
