// Stand-in for the AbpExt branch authority management web module, which no registry serves here.
using Volo.Abp.Modularity;

namespace AbpExt.BranchAuthorityManagement.Web;

public class BranchAuthorityManagementWebModule : AbpModule
{
}
