// Stand-in for Blazor.AdminLte's enum, interfaces and layout services that the IrController UI uses.
namespace Blazor.AdminLte
{
    public enum Color
    {
        Info
    }

    public interface IDropdownFooter
    {
    }

    public interface INavBarMenuItem
    {
    }

    public class NavBarLeftInjectableMenu
    {
    }

    public interface ILayoutManager
    {
        bool IsFooterFixed { get; set; }
        bool IsNavBarFixed { get; set; }
        bool IsSideBarFixed { get; set; }
    }

    public class LayoutManager : ILayoutManager
    {
        public bool IsFooterFixed { get; set; }
        public bool IsNavBarFixed { get; set; }
        public bool IsSideBarFixed { get; set; }
    }
}

namespace Blazor.AdminLte.Configuration
{
    using Microsoft.Extensions.DependencyInjection;

    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddAdminLte(this IServiceCollection services)
        {
            return services.AddScoped<ILayoutManager, LayoutManager>().AddScoped<NavBarLeftInjectableMenu>();
        }
    }
}
