/*
 * One order row; its property names become JSON keys.
 */
namespace FilterTest.Models
{
    public class OrderViewModel
    {
        public string ShipName { get; set; }

        public string ShipCity { get; set; }

        public decimal Freight { get; set; }
    }
}
