/*
 * Empty marker type for a localization resource; the JSON localizer shown maps it to the resource
 * name "Management".
 */
namespace Melteria.Management.Localization;

public class ManagementResource
{
}
