// Stand-in for the localization of Volo.Abp.Localization, which no registry serves here. Texts are
// the JSON files Localization/<name>/<culture>.json embedded in any loaded assembly; the name is
// the resource type's name less "Resource", or the name asked for. A text is looked up in the
// current UI culture, then its parents, then "en".
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.Localization;

public class JsonStringLocalizerFactory : IStringLocalizerFactory
{
    private readonly ConcurrentDictionary<string, Dictionary<string, string>> _texts = new();

    public IStringLocalizer Create(Type resourceSource) => Create(resourceSource.Name.RemovePostFix("Resource"), string.Empty);

    public IStringLocalizer Create(string baseName, string location) => new JsonStringLocalizer(this, baseName);

    public Dictionary<string, string> GetTexts(string resourceName, string cultureName)
    {
        return _texts.GetOrAdd(resourceName + "/" + cultureName, _ =>
        {
            var suffix = $".Localization.{resourceName}.{cultureName}.json";
            var texts = new Dictionary<string, string>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(x => !x.IsDynamic))
            {
                foreach (var name in assembly.GetManifestResourceNames().Where(x => x.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)))
                {
                    using var stream = assembly.GetManifestResourceStream(name)!;
                    var file = JsonSerializer.Deserialize<JsonElement>(stream);
                    foreach (var text in file.GetProperty("texts").EnumerateObject())
                    {
                        texts[text.Name] = text.Value.GetString()!;
                    }
                }
            }

            return texts;
        });
    }
}

public class JsonStringLocalizer : IStringLocalizer
{
    private readonly JsonStringLocalizerFactory _factory;
    private readonly string _resourceName;

    public JsonStringLocalizer(JsonStringLocalizerFactory factory, string resourceName)
    {
        _factory = factory;
        _resourceName = resourceName;
    }

    public LocalizedString this[string name]
    {
        get
        {
            // Only this resource's own files are searched; ABP also falls back to the texts of the
            // resource's base resources.
            foreach (var culture in GetCultureNames(true))
            {
                if (_factory.GetTexts(_resourceName, culture).TryGetValue(name, out var value))
                {
                    return new LocalizedString(name, value);
                }
            }

            return new LocalizedString(name, name, resourceNotFound: true);
        }
    }

    public LocalizedString this[string name, params object[] arguments]
    {
        get
        {
            var text = this[name];
            return new LocalizedString(name, string.Format(text.Value, arguments), text.ResourceNotFound);
        }
    }

    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures)
    {
        var texts = new Dictionary<string, string>();
        foreach (var culture in GetCultureNames(includeParentCultures).Reverse())
        {
            foreach (var text in _factory.GetTexts(_resourceName, culture))
            {
                texts[text.Key] = text.Value;
            }
        }

        return texts.Select(x => new LocalizedString(x.Key, x.Value));
    }

    private static IEnumerable<string> GetCultureNames(bool includeParentCultures)
    {
        var culture = CultureInfo.CurrentUICulture;
        if (!includeParentCultures)
        {
            yield return culture.Name;
            yield break;
        }

        for (; culture.Name != string.Empty; culture = culture.Parent)
        {
            yield return culture.Name;
        }

        yield return "en";
    }
}
