// Stand-in for the list result of Volo.Abp.Ddd.Application.Contracts, which no registry serves here.
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

public class ListResultDto<T>
{
    public ListResultDto(IReadOnlyList<T> items)
    {
        Items = items;
    }

    public IReadOnlyList<T> Items { get; }
}
