/*
 * Backs the identity users page for signed-in users. A GET loads every role and turns each into a
 * select item whose value is the role id and whose text is the role name, for the page to offer. A
 * POST simply renders the page again.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Identity;
using Volo.Abp.Identity.Web.Pages.Identity;

namespace Melteria.Management.Web.Pages.Identity.Users;

[Authorize]
public class IndexModel : IdentityPageModel
{
    private readonly IIdentityRoleAppService RoleAppService;

    public ICollection<SelectListItem> RolesList { get; set; }

    public IndexModel(IIdentityRoleAppService roleAppService)
    {
        RoleAppService = roleAppService;
    }

    public virtual async Task<IActionResult> OnGetAsync()
    {
        var roles = await RoleAppService.GetAllListAsync();

        // Each role maps to one item, so duplicate role names would appear as separate entries
        // with distinct ids.
        RolesList = roles.Items.Select(x =>
        {
            return new SelectListItem
            {
                Value = x.Id.ToString(),
                Text = x.Name
            };
        }).ToList();

        return Page();
    }

    /// <summary>
    /// RolesList is not loaded here, so it stays null during a POST render.
    /// </summary>
    public virtual Task<IActionResult> OnPostAsync()
    {
        return Task.FromResult<IActionResult>(Page());
    }
}
