/*
 * Orders_Read returns the same ten static orders as a JSON array on every request, unfiltered and
 * unsorted.
 */
namespace FilterTest.Controllers
{
    using System.Text.Json;
    using FilterTest.Models;
    using Microsoft.AspNetCore.Mvc;

    public class GridController : Controller
    {
        /// <summary>
        /// Shared by all requests; an endswith filter on "Star" or on "Line" matches three rows
        /// each.
        /// </summary>
        private static readonly OrderViewModel[] Orders =
        {
            new() { ShipName = "Baltic Star", ShipCity = "Riga", Freight = 12.5m },
            new() { ShipName = "North Line", ShipCity = "Oslo", Freight = 48.2m },
            new() { ShipName = "Harbor Queen", ShipCity = "Lisbon", Freight = 7.75m },
            new() { ShipName = "Sea Line", ShipCity = "Porto", Freight = 95.1m },
            new() { ShipName = "Morning Star", ShipCity = "Bergen", Freight = 33m },
            new() { ShipName = "Sea Falcon", ShipCity = "Hamburg", Freight = 150.4m },
            new() { ShipName = "Polar Line", ShipCity = "Tromso", Freight = 64.9m },
            new() { ShipName = "Red Falcon", ShipCity = "Cork", Freight = 5.3m },
            new() { ShipName = "Evening Star", ShipCity = "Aarhus", Freight = 210m },
            new() { ShipName = "Island Trader", ShipCity = "Gdansk", Freight = 18.8m }
        };

        public IActionResult Orders_Read()
        {
            // New options have no naming policy, so keys keep their C# casing (ShipName, not
            // shipName), which matches the field names the Kendo helpers take from property names.
            return Json(Orders, new JsonSerializerOptions());
        }
    }
}
