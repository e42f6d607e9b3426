/*
 * Holds a list of page folder paths that starts with only the root.
 */
using System.Collections.Generic;

namespace Melteria.Management.Web;

public class ManagementWebOptions
{
    public List<string> AccessFilterPageFolders { get; } = new List<string> { "/" };
}
