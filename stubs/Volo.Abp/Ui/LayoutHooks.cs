// Stand-in for the layout hooks of Volo.Abp.UI, which no registry serves here: the theme's layout
// renders the view components added to a hook at its place.
using System;
using System.Collections.Generic;

namespace Volo.Abp.Ui.LayoutHooks;

public static class LayoutHooks
{
    public static class Body
    {
        public const string First = "Body.First";
    }
}

public class AbpLayoutHookOptions
{
    public Dictionary<string, List<Type>> Hooks { get; } = new();

    public AbpLayoutHookOptions Add(string hookName, Type componentType)
    {
        if (!Hooks.TryGetValue(hookName, out var components))
        {
            Hooks[hookName] = components = new();
        }

        components.Add(componentType);
        return this;
    }
}
