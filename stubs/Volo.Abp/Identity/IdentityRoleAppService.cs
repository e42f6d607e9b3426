// Stand-in for the role service of Volo.Abp.Identity, which no registry serves here: the roles are
// the ones under "Identity:Roles", with their configured ids.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Identity;

public class IdentityRoleDto
{
    public Guid Id { get; set; }
    public string Name { get; set; } = default!;
}

public interface IIdentityRoleAppService
{
    Task<ListResultDto<IdentityRoleDto>> GetAllListAsync();
}

public class IdentityRoleAppService : IIdentityRoleAppService, ITransientDependency
{
    private readonly IConfiguration _configuration;

    public IdentityRoleAppService(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public Task<ListResultDto<IdentityRoleDto>> GetAllListAsync()
    {
        var roles = _configuration.GetSection("Identity:Roles").GetChildren()
            .Select(x => new IdentityRoleDto { Id = x.GetValue<Guid>("Id"), Name = x.Key })
            .ToList();
        return Task.FromResult(new ListResultDto<IdentityRoleDto>(roles));
    }
}
