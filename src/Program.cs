/*
 * Starts the MVC app with ../node_modules as the web root for static files, so installed client
 * packages are reachable by URL, and routes through the default controller route.
 */
namespace FilterTest
{
    using Microsoft.AspNetCore.Builder;
    using Microsoft.Extensions.DependencyInjection;

    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, WebRootPath = "../node_modules" });
            builder.Services.AddControllersWithViews();

            var app = builder.Build();
            app.UseStaticFiles();
            app.MapDefaultControllerRoute();
            app.Run();
        }
    }
}
