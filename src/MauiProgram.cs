/*
 * Builds the app: registers the app, toolkit, two fonts, a scoped database context and a transient
 * main page, then ensures the database exists before building.
 */
using CommunityToolkit.Maui;
using MauiAppSqlite.DataAccess;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace MauiAppSqlite
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();
            builder
                .UseMauiApp<App>()
                .UseMauiCommunityToolkit()
                .ConfigureFonts(fonts =>
                {
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                    fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                });

            builder.Services.AddDbContext<AppDBContext>(ServiceLifetime.Scoped);
            builder.Services.AddTransient<MainPage>();

            // A short-lived context, outside the container, runs EnsureCreated, which creates the
            // database and tables only when absent and leaves an existing schema untouched.
            using (var context = new AppDBContext())
            {
                context.Database.EnsureCreated();
            }

            return builder.Build();
        }
    }
}
