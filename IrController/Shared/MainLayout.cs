using Blazor.AdminLte;

using Blazored.LocalStorage;

using IrController.ApiProvider.Controllers;
using IrController.Pages;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using System;

namespace IrController.Shared {
    [Authorize]
    public class MainLayout : LayoutComponentBase {

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Authorization.AuthorizeView>(0);
            __builder.AddAttribute(1, "Authorized", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((Microsoft.AspNetCore.Components.Authorization.AuthenticationState context) => (__builder2) => {
                __builder2.OpenComponent<Blazor.AdminLte.NavBar>(2);
                __builder2.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 => {
__builder3.OpenComponent<Blazor.AdminLte.NavBarLeft>(4);
__builder3.CloseComponent();
__builder3.AddMarkupContent(5, "\r\n            ");
__builder3.OpenComponent<Blazor.AdminLte.NavBarRight>(6);
__builder3.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder4 => {
__builder4.OpenComponent<Blazor.AdminLte.NavBarDropDown>(8);
__builder4.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder5 => {
__builder5.OpenComponent<Blazor.AdminLte.NavBarBadge>(10);
__builder5.AddAttribute(11, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(Blazor.AdminLte.Color.Info));
__builder5.AddAttribute(12, "Icon", "fa fa-cog");
__builder5.CloseComponent();
__builder5.AddMarkupContent(13, "\r\n                    ");
__builder5.OpenComponent<Blazor.AdminLte.NavBarDropDownMenu>(14);
__builder5.AddAttribute(15, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 => {
__builder6.OpenComponent<IrController.Pages.NotificationMessage>(16);
__builder6.AddAttribute(17, "Icon", "fas fa-envelope mr-2");
__builder6.AddAttribute(18, "Link", "changePassword");
__builder6.AddAttribute(19, "Message", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 => {
__builder7.AddContent(20, "Change password");
}));
__builder6.CloseComponent();
__builder6.AddMarkupContent(21, "\r\n                        ");
__builder6.OpenComponent<Blazor.AdminLte.DropdownDivider>(22);
__builder6.CloseComponent();
__builder6.AddMarkupContent(23, "\r\n                        ");
__builder6.OpenComponent<IrController.Pages.NotificationMessage>(24);
__builder6.AddAttribute(25, "Icon", "fas fa-envelope mr-2");
__builder6.AddAttribute(26, "Link", "logout");
__builder6.AddAttribute(27, "Message", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 => {
__builder7.AddContent(28, "Log Out");
}));
__builder6.CloseComponent();
}));
__builder5.CloseComponent();
}));
__builder4.CloseComponent();
}));
__builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(29, "\r\n\r\n        ");
                __builder2.OpenComponent<Blazor.AdminLte.SideBarContainer>(30);
                __builder2.AddAttribute(31, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 => {
__builder3.OpenComponent<Blazor.AdminLte.SideBar>(32);
__builder3.AddAttribute(33, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder4 => {
__builder4.OpenComponent<Blazor.AdminLte.SideBarMenu>(34);
__builder4.AddAttribute(35, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder5 => {
__builder5.OpenComponent<Blazor.AdminLte.SideBarTreeView>(36);
__builder5.AddAttribute(37, "Icon", "fas fa-tachometer-alt");
__builder5.AddAttribute(38, "Title", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 => {
__builder6.AddContent(39, "Controllers");
}));
__builder5.AddAttribute(40, "Items", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 => {
__builder6.OpenComponent<Blazor.AdminLte.SideBarMenuItem>(41);
__builder6.AddAttribute(42, "Icon", "far fa-circle");
__builder6.AddAttribute(43, "Link", "Controller/EditController/0");
__builder6.AddAttribute(44, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 => {
__builder7.AddMarkupContent(45, "\r\n                                Add\r\n                            ");
}));
__builder6.CloseComponent();
__builder6.AddMarkupContent(46, "\r\n                            ");
__builder6.OpenComponent<Blazor.AdminLte.SideBarMenuItem>(47);
__builder6.AddAttribute(48, "Icon", "far fa-circle");
__builder6.AddAttribute(49, "Link", "Controller/ShowAllControllers");
__builder6.AddAttribute(50, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 => {
__builder7.AddMarkupContent(51, "\r\n                                Show All\r\n                            ");
}));
__builder6.CloseComponent();
}));
__builder5.CloseComponent();
__builder5.AddMarkupContent(52, "\r\n                    ");
__builder5.OpenComponent<Blazor.AdminLte.SideBarTreeView>(53);
__builder5.AddAttribute(54, "Icon", "fas fa-tachometer-alt");
__builder5.AddAttribute(55, "Title", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 => {
__builder6.AddContent(56, "Devices");
}));
__builder5.AddAttribute(57, "Items", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 => {
__builder6.OpenComponent<Blazor.AdminLte.SideBarMenuItem>(58);
__builder6.AddAttribute(59, "Icon", "far fa-circle");
__builder6.AddAttribute(60, "Link", "Device/EditDevice/0");
__builder6.AddAttribute(61, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 => {
__builder7.AddMarkupContent(62, "\r\n                                Add\r\n                            ");
}));
__builder6.CloseComponent();
__builder6.AddMarkupContent(63, "\r\n                            ");
__builder6.OpenComponent<Blazor.AdminLte.SideBarMenuItem>(64);
__builder6.AddAttribute(65, "Icon", "far fa-circle");
__builder6.AddAttribute(66, "Link", "Device/ShowAllDevices");
__builder6.AddAttribute(67, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 => {
__builder7.AddMarkupContent(68, "\r\n                                Show All\r\n                            ");
}));
__builder6.CloseComponent();
}));
__builder5.CloseComponent();
__builder5.AddMarkupContent(69, "\r\n                    ");
__builder5.OpenComponent<Blazor.AdminLte.SideBarTreeView>(70);
__builder5.AddAttribute(71, "Icon", "fas fa-tachometer-alt");
__builder5.AddAttribute(72, "Title", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 => {
__builder6.AddContent(73, "Codes");
}));
__builder5.AddAttribute(74, "Items", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 => {
__builder6.OpenComponent<Blazor.AdminLte.SideBarMenuItem>(75);
__builder6.AddAttribute(76, "Icon", "far fa-circle");
__builder6.AddAttribute(77, "Link", "Code/MissingCodes");
__builder6.AddAttribute(78, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 => {
__builder7.AddMarkupContent(79, "\r\n                                Missing Codes\r\n                            ");
}));
__builder6.CloseComponent();
__builder6.AddMarkupContent(80, "\r\n                            ");
__builder6.OpenComponent<Blazor.AdminLte.SideBarMenuItem>(81);
__builder6.AddAttribute(82, "Icon", "far fa-circle");
__builder6.AddAttribute(83, "Link", "Code/ShowAllCodes/0");
__builder6.AddAttribute(84, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder7 => {
__builder7.AddMarkupContent(85, "\r\n                                Show All\r\n                            ");
}));
__builder6.CloseComponent();
}));
__builder5.CloseComponent();
}));
__builder4.CloseComponent();
}));
__builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(86, "\r\n\r\n        \r\n        ");
                __builder2.OpenComponent<Blazor.AdminLte.ContentWrapper>(87);
                __builder2.AddAttribute(88, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 => {
__builder3.AddContent(89, Body);
}));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(90, "\r\n        ");
                __builder2.OpenComponent<Blazor.AdminLte.MainFooter>(91);
                __builder2.AddAttribute(92, "Default", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 => {
__builder3.AddMarkupContent(93, "<strong>Copyright &copy; 2014-2020 </strong> All rights reserved.\r\n            ");
}));
                __builder2.CloseComponent();
            }));
            __builder.AddAttribute(94, "NotAuthorized", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((Microsoft.AspNetCore.Components.Authorization.AuthenticationState context) => (__builder2) => {
                __builder2.AddContent(95, Body);
            }));
            __builder.CloseComponent();
        }
        #pragma warning restore 1998
            [Inject]
        private ILocalStorageService _localStorage { get; set; }

        private string email = "";
        [Inject]
        private ILayoutManager layoutManager { get; set; }
        [Inject]
        private NavBarLeftInjectableMenu navBarLeftInjectableMenu { get; set; }
        [Inject]
        private IJSRuntime JS { get; set; }
        [Inject]
        private NavigationManager NavigationManager { get; set; }
        [Inject]
        private IIrControllerApi api { get; set; }
        private DateTime dt = DateTime.Now;
        protected override void OnParametersSet() {

        }
        private void SeeAllMessages(Tuple<IDropdownFooter, MouseEventArgs> args) {
        }
        private void HandleContent(Tuple<INavBarMenuItem, MouseEventArgs> args) {
        }
        private void SeeAllNotifications(Tuple<IDropdownFooter, MouseEventArgs> args) {
        }
        protected override async void OnAfterRender(bool isFirstRender) {
            string e = await _localStorage.GetItemAsStringAsync("emailAddress");
            this.email = e;
            layoutManager.IsFooterFixed = true;
            layoutManager.IsNavBarFixed = true;
            layoutManager.IsSideBarFixed = true;
            base.OnAfterRender(isFirstRender);
        }

    }
}
