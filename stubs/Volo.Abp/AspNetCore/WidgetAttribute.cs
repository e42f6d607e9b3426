// Stand-in for the widget attribute of Volo.Abp.AspNetCore.Mvc.UI.Widgets, which no registry serves
// here: the layout adds the script files of each toolbar component's widget.
using System;

namespace Volo.Abp.AspNetCore.Mvc.UI.Widgets;

[AttributeUsage(AttributeTargets.Class)]
public class WidgetAttribute : Attribute
{
    public string[] ScriptFiles { get; set; } = Array.Empty<string>();
}
