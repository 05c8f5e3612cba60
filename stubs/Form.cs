// Stand-in for ABP's Bootstrap form attributes and its dynamic form tag helper
// (Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form): <abp-dynamic-form abp-model="..." /> renders
// a label and an ASP.NET input or textarea for each field of the model.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

public enum AbpFormControlSize
{
    Default,
    Small
}

[AttributeUsage(AttributeTargets.Property)]
public class FormControlSizeAttribute : Attribute
{
    public AbpFormControlSize Size { get; }

    public FormControlSizeAttribute(AbpFormControlSize size)
    {
        Size = size;
    }
}

[AttributeUsage(AttributeTargets.Property)]
public class TextAreaAttribute : Attribute
{
    public int Rows { get; set; }
}

[AttributeUsage(AttributeTargets.Property)]
public class ReadOnlyInputAttribute : Attribute
{
}

/// <summary>
/// No code in this stub reads SelectItems, so a property marked with it renders as a plain input.
/// ABP renders a select filled from the named list.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class SelectItemsAttribute : Attribute
{
    public string ItemsListPropertyName { get; }

    public SelectItemsAttribute(string itemsListPropertyName)
    {
        ItemsListPropertyName = itemsListPropertyName;
    }
}

[HtmlTargetElement("abp-dynamic-form", TagStructure = TagStructure.WithoutEndTag)]
public class AbpDynamicFormTagHelper : TagHelper
{
    private readonly IHtmlGenerator _generator;

    [HtmlAttributeName("abp-model")]
    public ModelExpression Model { get; set; }

    [ViewContext]
    [HtmlAttributeNotBound]
    public ViewContext ViewContext { get; set; }

    public AbpDynamicFormTagHelper(IHtmlGenerator generator)
    {
        _generator = generator;
    }

    public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
    {
        // Fields are emitted without an enclosing form element, unlike ABP's dynamic form, which
        // wraps them in a form.
        output.TagName = null;
        foreach (var property in Model.ModelExplorer.Properties)
        {
            var metadata = property.Metadata;
            var attributes = metadata.ContainerType.GetProperty(metadata.PropertyName).GetCustomAttributes(true);
            var field = new ModelExpression(Model.Name + "." + metadata.PropertyName, property);
            var textArea = attributes.OfType<TextAreaAttribute>().FirstOrDefault();
            var small = attributes.OfType<FormControlSizeAttribute>().Any(a => a.Size == AbpFormControlSize.Small);
            var input = new TagHelperOutput(textArea == null ? "input" : "textarea",
                new TagHelperAttributeList { { "class", small ? "form-control form-control-sm" : "form-control" } },
                (_, _) => Task.FromResult<TagHelperContent>(new DefaultTagHelperContent()));
            if (textArea == null)
            {
                input.TagMode = TagMode.StartTagOnly;
            }
            else
            {
                input.Attributes.Add("rows", textArea.Rows);
            }
            if (attributes.OfType<ReadOnlyInputAttribute>().Any())
            {
                input.Attributes.Add("readonly", "readonly");
            }
            TagHelper helper = textArea == null
                ? new InputTagHelper(_generator) { For = field, ViewContext = ViewContext }
                : new TextAreaTagHelper(_generator) { For = field, ViewContext = ViewContext };
            await helper.ProcessAsync(new TagHelperContext(new TagHelperAttributeList(), new Dictionary<object, object>(), metadata.PropertyName), input);
            if (metadata.TemplateHint == "HiddenInput")
            {
                output.Content.AppendHtml(input);
                continue;
            }
            output.Content.AppendHtml("<div class=\"mb-2\">")
                .AppendHtml(_generator.GenerateLabel(ViewContext, property, field.Name, null, new { @class = "form-label" }))
                .AppendHtml(input)
                .AppendHtml("</div>");
        }
    }
}
