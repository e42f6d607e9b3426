// Stand-in for the distributed event bus of Volo.Abp.EventBus, which no registry serves here: an
// event is handed to every registered handler of its type in this process, and
// POST /api/event-bus/{event type name} with the event as JSON stands in for the broker that
// delivers another service's event.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.EventBus.Distributed;

public interface IDistributedEventHandler<in TEvent>
{
    Task HandleEventAsync(TEvent eventData);
}

public interface IDistributedEventBus
{
    Task PublishAsync(Type eventType, object eventData);
}

public class AbpDistributedEventBusOptions
{
    public List<Type> Handlers { get; } = new();
}

public class DistributedEventBus : IDistributedEventBus, ITransientDependency
{
    private readonly AbpDistributedEventBusOptions _options;
    private readonly IServiceProvider _serviceProvider;

    public DistributedEventBus(IOptions<AbpDistributedEventBusOptions> options, IServiceProvider serviceProvider)
    {
        _options = options.Value;
        _serviceProvider = serviceProvider;
    }

    public IEnumerable<Type> EventTypes => _options.Handlers.SelectMany(GetEventTypes).Distinct();

    public async Task PublishAsync(Type eventType, object eventData)
    {
        var handlerInterface = typeof(IDistributedEventHandler<>).MakeGenericType(eventType);
        // Handlers run in turn, and the first one that throws stops the rest; ABP runs every
        // handler and rethrows the collected exceptions afterwards.
        foreach (var handlerType in _options.Handlers.Where(handlerInterface.IsAssignableFrom))
        {
            // The handler is resolved from the bus's own provider; ABP resolves each handler in a
            // new service scope.
            var handler = _serviceProvider.GetRequiredService(handlerType);
            await (Task)handlerInterface.GetMethod(nameof(IDistributedEventHandler<object>.HandleEventAsync))!.Invoke(handler, new[] { eventData })!;
        }
    }

    public static Type[] GetEventTypes(Type handlerType)
    {
        return handlerType.GetInterfaces()
            .Where(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IDistributedEventHandler<>))
            .Select(x => x.GetGenericArguments()[0])
            .ToArray();
    }
}

[Route("api/event-bus")]
public class DistributedEventBusController : Controller
{
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };
    private readonly DistributedEventBus _eventBus;

    public DistributedEventBusController(DistributedEventBus eventBus)
    {
        _eventBus = eventBus;
    }

    [HttpPost("{eventName}")]
    public async Task<IActionResult> PublishAsync(string eventName, [FromBody] JsonElement eventData)
    {
        var eventType = _eventBus.EventTypes.FirstOrDefault(x => x.Name == eventName);
        if (eventType == null)
        {
            return NotFound();
        }

        await _eventBus.PublishAsync(eventType, eventData.Deserialize(eventType, JsonOptions)!);
        return NoContent();
    }
}
