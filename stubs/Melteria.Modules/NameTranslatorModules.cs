// Stand-in for the platform's name translator modules, which are not in this app; nothing of them
// is called.
using Volo.Abp.Modularity;

namespace Melteria.NameTranslator;

public class NameTranslatorHttpApiModule : AbpModule
{
}

public class NameTranslatorHttpApiClientModule : AbpModule
{
}
