/*
 * Renders the home page: a script of grid-state functions with buttons that call them, then a
 * Kendo DataSource, a Kendo Filter and a Kendo Grid, all built on OrderViewModel. The filter and
 * the grid both bind to the same DataSource by the name "dataSource1", so a filter applied in
 * either one works on the same order data. The script saves and restores grid options through
 * localStorage and reconnects the restored grid to that shared source.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Home_Index), @"mvc.1.0.view", @"/Views/Home/Index.cshtml")]

namespace AspNetCore
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Kendo.Mvc.UI;
    using Kendo.Mvc.UI.Fluent;
    using FilterTest;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using FilterTest.Models;
    using System.Linq.Expressions;
    /// <summary>
    /// SHA1 checksums link this class to the Index view and the _ViewImports file it was built
    /// from.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"8de00b7e6ec0ad4a9f899aad54ebf54e483f8e4b", @"/Views/Home/Index.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"763d7828cc471d02162eea1beacef896cc4ca414", @"/Views/_ViewImports.cshtml")]
    public class Views_Home_Index : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
        /// <summary>
        /// Razor sets these injected properties before ExecuteAsync runs; Html is the entry point
        /// for the Kendo builders below.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<object> Html { get; private set; }
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "Home Page";
            // useSetOptions round-trips the grid options through a string and JSON, then puts back
            // the live dataSource1 object in place of the parsed one before calling setOptions.
            // saveOptions stores the full options and a separate page, filter, pageSize, sort,
            // group and aggregate subset under two localStorage keys.
            WriteLiteral("<script>\r\n   function useSetOptions() {\r\n      var grid = $(\"#grid\").data(\"kendoGrid\");\r\n      var options = grid.getOptions();\r\n\r\n      // Simulate saving/restoring stringified options to/from localStorage\r\n      var savedOptions = kendo.stringify(options);\r\n      var restoredOptions = JSON.parse(savedOptions)\r\n      \r\n      restoredOptions.dataSource = dataSource1; // PROPOSED WORKAROUND\r\n      grid.setOptions(restoredOptions);\r\n   }\r\n\r\n   function saveOptions() {\r\n      var grid = $(\"#grid\").getKendoGrid();\r\n       var options = grid.getOptions();\r\n       var dsOptions = {};\r\n\r\n\r\n       dsOptions.page = options.dataSource.page;\r\n       dsOptions.filter = options.dataSource.filter;\r\n       dsOptions.pageSize = options.dataSource.pageSize;\r\n       dsOptions.sort = options.dataSource.sort;\r\n       dsOptions.group = options.dataSource.group;\r\n       dsOptions.aggregate = options.dataSource.aggregate;\r\n\r\n       localStorage[\"persistedOptions\"] = kendo.stringify(options);\r\n       localStorage[\"dsOptions\"] = ken");
            // restoreOptions removes the filter from the stored subset before dataSource1.query,
            // then loads it into the Filter widget's expression. It rebuilds the widget through
            // its underscore-prefixed methods and calls applyFilter, so the filter reaches the
            // data through the widget.
            WriteLiteral("do.stringify(dsOptions);\r\n       alert(\"Saved\");\r\n   }\r\n\r\n   function restoreOptions() {\r\n       var grid = $(\"#grid\").getKendoGrid();\r\n       var filter = $('#filter').getKendoFilter();\r\n       var options = JSON.parse(localStorage[\"persistedOptions\"]);\r\n       var dsOptions = JSON.parse(localStorage[\"dsOptions\"]);\r\n       var filterOptions = dsOptions.filter;\r\n       var filterModel = kendo.observable(filterOptions);\r\n\r\n       delete dsOptions.filter;\r\n\r\n      // delete filterOptions.filter;\r\n      options.dataSource = dataSource1; // PROPOSED WORKAROUND\r\n       grid.setOptions(options);\r\n       dataSource1.query(dsOptions);\r\n       filter.options.expression = filterOptions;\r\n       filter._renderMain();\r\n       filter._addExpressionTree(filter.filterModel)\r\n       filter.applyFilter();\r\n      alert(\"Restored\");\r\n   }\r\n\r\n   function deleteSavedOptions() {\r\n      localStorage.removeItem(\"persistedOptions\");\r\n      alert(\"Removed\");\r\n   }\r\n</script>\r\n<button class=\"k-button\" onclick=\"useSetOptions()\">Call Grid SetOptions</button>\r\n<br />\r\n<button class=\"k-button\" onclick=\"saveOptions()\">Save Options</button>\r\n<button class=\"k-button\" onclick=\"restoreOptions()\">Restore Options</button>\r\n<button class=\"k-button\" onclick=\"deleteSavedOptions()\">Delete Saved Options</button>\r\n<br />\r\n<br />\r\n\r\n\r\n");
// The name "dataSource1" must match the script's global and the two .DataSource("dataSource1")
// calls. Reads go by Ajax to the Orders_Read action of the Grid controller.
Write(Html.Kendo().DataSource<OrderViewModel>()
   .Name("dataSource1")
   .Ajax(d => d
      .Read(r => r.Action("Orders_Read", "Grid")))
);

            WriteLiteral("\r\n");
// Its name "filter" is what $('#filter') in restoreOptions looks up.
Write(Html.Kendo().Filter<OrderViewModel>()
   .Name("filter")
   .ExpressionPreview()
   .ApplyButton()
   .Fields(f =>
   {
      // Limits ShipName to the contains and ends-with string operators, each with the label shown.
      f.Add(p => p.ShipName).Label("Ship Name").Operators(op => op.String(options =>
      {
         options.Contains("Contains");
         options.Endswith("Ends With");
      }));
      // Freight sets no operators, so it keeps the widget's default ones for its type.
      f.Add(p => p.Freight).Label("Freight");
   })
   .DataSource("dataSource1")
);

            WriteLiteral("\r\n<br />\r\n<br />\r\n<br />\r\n<div class=\"row\">\r\n   <div class=\"col-12\">\r\n      ");
// The name "grid" matches the $("#grid") lookups in the script.
Write(Html.Kendo().Grid<OrderViewModel>()
   .Name("grid")
   .Filterable(ftb =>
   {
      // The flags are combined, so both menu and row filtering are enabled.
      ftb.Mode(GridFilterMode.Menu | GridFilterMode.Row);
   })
   .Sortable()
   .DataSource("dataSource1")
   .Columns(c =>
   {
      // Only ShipCity and Freight are shown; ShipName can be filtered through the Filter widget
      // but has no column here.
      c.Bound(f => f.ShipCity);
      c.Bound(f => f.Freight);
   })
);

            // Closes the row and column divs opened before the grid.
            WriteLiteral("\r\n\r\n   </div>\r\n</div>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
