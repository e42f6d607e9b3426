/*
 * Holds menu item name constants built on a shared "Management" prefix, used to identify entries
 * added by the menu contributor.
 */
namespace Melteria.Management.Web.Menus;

public class ManagementMenus
{
    /// <summary>
    /// Private because only the composed names below are meant to be referenced.
    /// </summary>
    private const string Prefix = "Management";
    public const string Home = Prefix + ".Home";

    //User Management
    public const string UserManagement = Prefix + ".UserManagement";
    public const string PlatformUser = Prefix + ".UserManagement.PlatformUser";
    public const string LocalizationText = Prefix + ".LocalizationText";
    public const string AiCredits = Prefix + ".AiCredits";
}
