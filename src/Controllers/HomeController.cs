/*
 * Renders the Index view, the default route's home page.
 */
namespace FilterTest.Controllers
{
    using Microsoft.AspNetCore.Mvc;

    public class HomeController : Controller
    {
        public IActionResult Index()
        {
            return View();
        }
    }
}
