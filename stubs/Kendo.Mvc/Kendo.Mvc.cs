// Stand-in for Kendo UI's ASP.NET Core HTML helpers: what the home page calls, as Kendo UI scripts.
namespace Kendo.Mvc.UI.Fluent
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.Routing;
    using Microsoft.Extensions.DependencyInjection;

    [Flags]
    public enum GridFilterMode
    {
        Menu = 1,
        Row = 2
    }

    public static class HtmlHelperExtension
    {
        public static WidgetFactory Kendo(this IHtmlHelper helper) => new WidgetFactory(helper.ViewContext.HttpContext.RequestServices.GetRequiredService<IUrlHelperFactory>().GetUrlHelper(helper.ViewContext));
    }

    public class WidgetFactory(IUrlHelper url)
    {
        public DataSourceBuilder<T> DataSource<T>() => new DataSourceBuilder<T>(url);

        public FilterBuilder<T> Filter<T>() => new FilterBuilder<T>();

        public GridBuilder<T> Grid<T>() => new GridBuilder<T>();
    }

    internal static class Build
    {
        public static TItem New<TItem>(Action<TItem> configure) where TItem : new()
        {
            var item = new TItem();
            configure(item);
            return item;
        }

        /// <summary>
        /// Only numeric type codes map to "number", and everything else, including bool and
        /// DateTime, maps to "string" in this stub; Kendo's own helpers give those fields "boolean"
        /// and "date".
        /// </summary>
        public static string FieldType(Type type) => Type.GetTypeCode(type) is >= TypeCode.SByte and <= TypeCode.Decimal ? "number" : "string";
    }

    public abstract class WidgetBuilder<TBuilder>(string plugin) : IHtmlContent where TBuilder : WidgetBuilder<TBuilder>
    {
        private readonly Dictionary<string, object> options = [];
        private string name;
        private string dataSource;

        public TBuilder Name(string name)
        {
            this.name = name;
            return (TBuilder)this;
        }

        /// <summary>
        /// A builder whose Name was never set renders here with an empty id or variable name,
        /// whereas Kendo's widget builders throw when the name is blank.
        /// </summary>
        public void WriteTo(TextWriter writer, HtmlEncoder encoder)
        {
            var json = JsonSerializer.Serialize(options);
            writer.Write(plugin == null
                ? $"<script>var {name} = new kendo.data.DataSource({json});</script>"
                : $"<div id=\"{name}\"></div><script>$(\"#{name}\").{plugin}(Object.assign({{ dataSource: {dataSource} }}, {json}));</script>");
        }

        protected TBuilder Set(string option, object value)
        {
            options[option] = value;
            return (TBuilder)this;
        }

        protected TBuilder Bind(string dataSource)
        {
            this.dataSource = dataSource;
            return (TBuilder)this;
        }
    }

    public class DataSourceBuilder<T>(IUrlHelper url) : WidgetBuilder<DataSourceBuilder<T>>(null)
    {
        public DataSourceBuilder<T> Ajax(Action<AjaxDataSourceBuilder> configure)
        {
            var read = Build.New(configure)["read"];
            var fields = typeof(T).GetProperties().ToDictionary(p => p.Name, p => new { type = Build.FieldType(p.PropertyType) });
            // This stub's transport is a bare read URL whose response is taken as a plain array;
            // Kendo's Ajax data source uses the aspnetmvc-ajax type, which expects a result object
            // carrying Data and Total.
            return Set("transport", new { read = new { url = url.Action(read["action"], read["controller"]) } }).Set("schema", new { model = new { fields } });
        }
    }

    public class AjaxDataSourceBuilder : Dictionary<string, CrudOperationBuilder>
    {
        public void Read(Action<CrudOperationBuilder> configure) => this["read"] = Build.New(configure);
    }

    public class CrudOperationBuilder : Dictionary<string, string>
    {
        public void Action(string action, string controller) => (this["action"], this["controller"]) = (action, controller);
    }

    public class FilterBuilder<T>() : WidgetBuilder<FilterBuilder<T>>("kendoFilter")
    {
        public FilterBuilder<T> ExpressionPreview() => Set("expressionPreview", true);

        public FilterBuilder<T> ApplyButton() => Set("applyButton", true);

        public FilterBuilder<T> Fields(Action<FilterFieldFactory<T>> configure) => Set("fields", Build.New(configure));

        public FilterBuilder<T> DataSource(string dataSource) => Bind(dataSource);
    }

    public class FilterFieldFactory<T> : List<FilterFieldBuilder>
    {
        public FilterFieldBuilder Add<TValue>(Expression<Func<T, TValue>> expression)
        {
            var field = new FilterFieldBuilder { ["name"] = ((MemberExpression)expression.Body).Member.Name, ["type"] = Build.FieldType(typeof(TValue)) };
            Add(field);
            return field;
        }
    }

    public class FilterFieldBuilder : Dictionary<string, object>
    {
        public FilterFieldBuilder Label(string label)
        {
            this["label"] = label;
            return this;
        }

        public void Operators(Action<FilterOperatorsBuilder> configure) => this["operators"] = Build.New(configure);
    }

    public class FilterOperatorsBuilder : Dictionary<string, StringOperatorsBuilder>
    {
        public void String(Action<StringOperatorsBuilder> configure) => this["string"] = Build.New(configure);
    }

    public class StringOperatorsBuilder : Dictionary<string, string>
    {
        public void Contains(string text) => this["contains"] = text;

        public void Endswith(string text) => this["endswith"] = text;
    }

    public class GridBuilder<T>() : WidgetBuilder<GridBuilder<T>>("kendoGrid")
    {
        public GridBuilder<T> Filterable(Action<GridFilterableBuilder> configure) => Set("filterable", Build.New(configure));

        public GridBuilder<T> Sortable() => Set("sortable", true);

        public GridBuilder<T> DataSource(string dataSource) => Bind(dataSource);

        public GridBuilder<T> Columns(Action<GridColumnFactory<T>> configure) => Set("columns", Build.New(configure));
    }

    public class GridFilterableBuilder : Dictionary<string, string>
    {
        public void Mode(GridFilterMode mode) => this["mode"] = mode.ToString().ToLowerInvariant();
    }

    public class GridColumnFactory<T> : List<Dictionary<string, string>>
    {
        public void Bound<TValue>(Expression<Func<T, TValue>> expression) => Add(new Dictionary<string, string> { ["field"] = ((MemberExpression)expression.Body).Member.Name });
    }
}
