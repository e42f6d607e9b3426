/*
 * Two-valued enumeration of localization text scopes: Global and Tenant.
 */
namespace Melteria.Management.LocalizationText;

public enum LocalizationTextScope
{
    Global,
    Tenant
}
