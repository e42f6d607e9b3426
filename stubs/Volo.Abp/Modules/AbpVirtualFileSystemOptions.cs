// Stand-in for the options of Volo.Abp.VirtualFileSystem, which no registry serves here: the views
// and texts are compiled or embedded into their assemblies, so the file sets are only listed.
using System.Collections.Generic;
using System.Reflection;

namespace Volo.Abp.VirtualFileSystem;

public class AbpVirtualFileSystemOptions
{
    public VirtualFileSetList FileSets { get; } = new();
}

public class VirtualFileSetList : List<Assembly>
{
    public void AddEmbedded<T>(string? baseNamespace = null, string? baseFolder = null)
    {
        this.AddIfNotContains(typeof(T).Assembly);
    }
}
