/*
 * AutoMapper profile for the management web layer that declares no mappings.
 */
using AutoMapper;

namespace Melteria.Management.Web;

public class ManagementWebAutoMapperProfile : Profile
{
    public ManagementWebAutoMapperProfile()
    {
    }
}
