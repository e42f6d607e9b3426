// Stand-in for the bundling of Volo.Abp.AspNetCore.Mvc.UI.Bundling, which no registry serves here.
// A bundle is the files that its configure actions and contributors leave, in the order they ran;
// the tag helpers write one tag per file and neither bundle nor minify them.
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Volo.Abp.AspNetCore.Mvc.UI.Bundling;

public enum BundlingMode
{
    None,
    Bundle,
    BundleAndMinify,
    Auto
}

/// <summary>
/// Two files are the same file when their paths are, by equality and by comparison.
/// </summary>
public record BundleFile(string FileName) : IComparable
{
    public int CompareTo(object? obj) => string.CompareOrdinal(FileName, (obj as BundleFile)?.FileName);
}

public class BundleConfigurationContext
{
    public List<BundleFile> Files { get; } = new();
}

public abstract class BundleContributor
{
    public virtual void ConfigureBundle(BundleConfigurationContext context)
    {
    }
}

public class BundleConfiguration
{
    internal List<Action<BundleConfigurationContext, IServiceProvider>> Steps { get; } = new();

    public BundleConfiguration AddFiles(params string[] files)
    {
        Steps.Add((context, _) => context.Files.AddRange(Array.ConvertAll(files, x => new BundleFile(x))));
        return this;
    }

    public BundleConfiguration AddContributors(params Type[] contributorTypes)
    {
        foreach (var type in contributorTypes)
        {
            // A listed type is instantiated again every time it is listed, and its DependsOn
            // contributors are not added. ABP instead adds a contributor's dependencies first and
            // skips a type that is already present.
            Steps.Add((context, services) => ((BundleContributor)ActivatorUtilities.CreateInstance(services, type)).ConfigureBundle(context));
        }

        return this;
    }
}

public class BundleConfigurationCollection
{
    private readonly Dictionary<string, List<Action<BundleConfiguration>>> _actions = new();

    public BundleConfigurationCollection Configure(string bundleName, Action<BundleConfiguration> configureAction)
    {
        if (!_actions.TryGetValue(bundleName, out var actions))
        {
            _actions[bundleName] = actions = new();
        }

        actions.Add(configureAction);
        return this;
    }

    public List<BundleFile> GetFiles(string bundleName, IServiceProvider services)
    {
        var configuration = new BundleConfiguration();
        foreach (var action in _actions.GetValueOrDefault(bundleName) ?? new())
        {
            action(configuration);
        }

        var context = new BundleConfigurationContext();
        configuration.Steps.ForEach(step => step(context, services));
        return context.Files;
    }
}

public class AbpBundlingOptions
{
    public BundleConfigurationCollection ScriptBundles { get; } = new();
    public BundleConfigurationCollection StyleBundles { get; } = new();
    public BundlingMode Mode { get; set; } = BundlingMode.Auto;
}

public abstract class AbpBundleTagHelper : TagHelper
{
    protected AbpBundleTagHelper(IOptions<AbpBundlingOptions> options, IServiceProvider services)
    {
        Options = options.Value;
        Services = services;
    }

    protected AbpBundlingOptions Options { get; }
    protected IServiceProvider Services { get; }

    public string Name { get; set; } = default!;

    protected abstract BundleConfigurationCollection Bundles { get; }
    protected abstract string Tag(string file);

    public override void Process(TagHelperContext context, TagHelperOutput output)
    {
        output.TagName = null;
        foreach (var file in Bundles.GetFiles(Name, Services))
        {
            output.Content.AppendHtml(Tag(file.FileName) + Environment.NewLine);
        }
    }
}

[HtmlTargetElement("abp-script-bundle", TagStructure = TagStructure.NormalOrSelfClosing)]
public class AbpScriptBundleTagHelper : AbpBundleTagHelper
{
    public AbpScriptBundleTagHelper(IOptions<AbpBundlingOptions> options, IServiceProvider services) : base(options, services)
    {
    }

    protected override BundleConfigurationCollection Bundles => Options.ScriptBundles;
    protected override string Tag(string file) => $"<script src=\"{file}\"></script>";
}

[HtmlTargetElement("abp-style-bundle", TagStructure = TagStructure.NormalOrSelfClosing)]
public class AbpStyleBundleTagHelper : AbpBundleTagHelper
{
    public AbpStyleBundleTagHelper(IOptions<AbpBundlingOptions> options, IServiceProvider services) : base(options, services)
    {
    }

    protected override BundleConfigurationCollection Bundles => Options.StyleBundles;
    protected override string Tag(string file) => $"<link rel=\"stylesheet\" href=\"{file}\" />";
}
