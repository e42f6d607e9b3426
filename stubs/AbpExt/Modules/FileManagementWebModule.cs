// Stand-in for the AbpExt file management web module, which no registry serves here.
using Volo.Abp.Modularity;

namespace AbpExt.FileManagement.Web;

public class FileManagementWebModule : AbpModule
{
}
