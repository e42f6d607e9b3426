// Stand-in for the AbpExt licence client's machine id, which no registry serves here: this
// machine's id from /etc/machine-id.
using System;
using System.IO;
using Volo.Abp.DependencyInjection;

namespace AbpExt.License.Client.AspNetCore.Hardware;

public class MachineUuidResolver : ISingletonDependency
{
    private const string MachineIdFile = "/etc/machine-id";

    private readonly Lazy<string> _uuid = new(() => File.Exists(MachineIdFile) ? File.ReadAllText(MachineIdFile).Trim() : Environment.MachineName);

    public string Resolve() => _uuid.Value;
}
