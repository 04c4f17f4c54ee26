/*
 * Builds the signed-in page frame: a top navbar with a settings dropdown, a sidebar with tree
 * menus, the routed Body inside a content wrapper, and a footer. The dropdown holds
 * change-password and logout entries, and the sidebar has Controllers, Devices and Codes menus.
 * AuthorizeView picks the branch from the authentication state, and users who are not authorized
 * get Body alone with none of that chrome. After each render the layout reads a stored email
 * address into a field and marks the footer, navbar and sidebar as fixed through the injected
 * layout manager.
 */
using Blazor.AdminLte;

using Blazored.LocalStorage;

using IrController.ApiProvider.Controllers;
using IrController.Pages;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using System;

namespace IrController.Shared {
    [Authorize]
    public class MainLayout : LayoutComponentBase {

        /// <summary>
        /// Each sequence number from 0 to 95 is a distinct literal that the renderer uses to match
        /// frames between renders. A new element therefore needs an unused constant number, never
        /// one computed at runtime.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenComponent<AuthorizeView>(0);
            // AuthorizeView calls this fragment with the current AuthenticationState only when the
            // user is authorized; the context argument is not read here.
            builder.AddAttribute(1, "Authorized", (RenderFragment<AuthenticationState>)(context => authorized => {
                authorized.OpenComponent<NavBar>(2);
                // Each nested RenderFragment lambda gets its own builder, so every OpenComponent
                // must be closed by the same builder inside the same lambda.
                authorized.AddAttribute(3, "ChildContent", (RenderFragment)(navBar => {
navBar.OpenComponent<NavBarLeft>(4);
navBar.CloseComponent();
navBar.AddMarkupContent(5, "\r\n            ");
navBar.OpenComponent<NavBarRight>(6);
navBar.AddAttribute(7, "ChildContent", (RenderFragment)(navBarRight => {
navBarRight.OpenComponent<NavBarDropDown>(8);
navBarRight.AddAttribute(9, "ChildContent", (RenderFragment)(dropDown => {
dropDown.OpenComponent<NavBarBadge>(10);
dropDown.AddAttribute(11, "Color", Color.Info);
dropDown.AddAttribute(12, "Icon", "fa fa-cog");
dropDown.CloseComponent();
dropDown.AddMarkupContent(13, "\r\n                    ");
dropDown.OpenComponent<NavBarDropDownMenu>(14);
dropDown.AddAttribute(15, "ChildContent", (RenderFragment)(dropDownMenu => {
dropDownMenu.OpenComponent<NotificationMessage>(16);
dropDownMenu.AddAttribute(17, "Icon", "fas fa-envelope mr-2");
// The relative href is resolved by the browser against the page's base address, so it reaches the
// changePassword route.
dropDownMenu.AddAttribute(18, "Link", "changePassword");
dropDownMenu.AddAttribute(19, "Message", (RenderFragment)(message => {
message.AddContent(20, "Change password");
}));
dropDownMenu.CloseComponent();
dropDownMenu.AddMarkupContent(21, "\r\n                        ");
dropDownMenu.OpenComponent<DropdownDivider>(22);
dropDownMenu.CloseComponent();
dropDownMenu.AddMarkupContent(23, "\r\n                        ");
dropDownMenu.OpenComponent<NotificationMessage>(24);
dropDownMenu.AddAttribute(25, "Icon", "fas fa-envelope mr-2");
// This entry only navigates to the logout route; no sign-out call is made from this layout.
dropDownMenu.AddAttribute(26, "Link", "logout");
dropDownMenu.AddAttribute(27, "Message", (RenderFragment)(message => {
message.AddContent(28, "Log Out");
}));
dropDownMenu.CloseComponent();
}));
dropDown.CloseComponent();
}));
navBarRight.CloseComponent();
}));
navBar.CloseComponent();
                }));
                authorized.CloseComponent();
                authorized.AddMarkupContent(29, "\r\n\r\n        ");
                authorized.OpenComponent<SideBarContainer>(30);
                authorized.AddAttribute(31, "ChildContent", (RenderFragment)(sideBarContainer => {
sideBarContainer.OpenComponent<SideBar>(32);
sideBarContainer.AddAttribute(33, "ChildContent", (RenderFragment)(sideBar => {
sideBar.OpenComponent<SideBarMenu>(34);
sideBar.AddAttribute(35, "ChildContent", (RenderFragment)(sideBarMenu => {
sideBarMenu.OpenComponent<SideBarTreeView>(36);
sideBarMenu.AddAttribute(37, "Icon", "fas fa-tachometer-alt");
sideBarMenu.AddAttribute(38, "Title", (RenderFragment)(title => {
title.AddContent(39, "Controllers");
}));
// Items is rendered as the child links under the tree view's Title; each item's ChildContent
// supplies its visible label.
sideBarMenu.AddAttribute(40, "Items", (RenderFragment)(items => {
items.OpenComponent<SideBarMenuItem>(41);
items.AddAttribute(42, "Icon", "far fa-circle");
items.AddAttribute(43, "Link", "Controller/EditController/0");
items.AddAttribute(44, "ChildContent", (RenderFragment)(item => {
item.AddMarkupContent(45, "\r\n                                Add\r\n                            ");
}));
items.CloseComponent();
items.AddMarkupContent(46, "\r\n                            ");
items.OpenComponent<SideBarMenuItem>(47);
items.AddAttribute(48, "Icon", "far fa-circle");
items.AddAttribute(49, "Link", "Controller/ShowAllControllers");
items.AddAttribute(50, "ChildContent", (RenderFragment)(item => {
item.AddMarkupContent(51, "\r\n                                Show All\r\n                            ");
}));
items.CloseComponent();
}));
sideBarMenu.CloseComponent();
sideBarMenu.AddMarkupContent(52, "\r\n                    ");
sideBarMenu.OpenComponent<SideBarTreeView>(53);
sideBarMenu.AddAttribute(54, "Icon", "fas fa-tachometer-alt");
sideBarMenu.AddAttribute(55, "Title", (RenderFragment)(title => {
title.AddContent(56, "Devices");
}));
sideBarMenu.AddAttribute(57, "Items", (RenderFragment)(items => {
items.OpenComponent<SideBarMenuItem>(58);
items.AddAttribute(59, "Icon", "far fa-circle");
items.AddAttribute(60, "Link", "Device/EditDevice/0");
items.AddAttribute(61, "ChildContent", (RenderFragment)(item => {
item.AddMarkupContent(62, "\r\n                                Add\r\n                            ");
}));
items.CloseComponent();
items.AddMarkupContent(63, "\r\n                            ");
items.OpenComponent<SideBarMenuItem>(64);
items.AddAttribute(65, "Icon", "far fa-circle");
items.AddAttribute(66, "Link", "Device/ShowAllDevices");
items.AddAttribute(67, "ChildContent", (RenderFragment)(item => {
item.AddMarkupContent(68, "\r\n                                Show All\r\n                            ");
}));
items.CloseComponent();
}));
sideBarMenu.CloseComponent();
sideBarMenu.AddMarkupContent(69, "\r\n                    ");
sideBarMenu.OpenComponent<SideBarTreeView>(70);
sideBarMenu.AddAttribute(71, "Icon", "fas fa-tachometer-alt");
sideBarMenu.AddAttribute(72, "Title", (RenderFragment)(title => {
title.AddContent(73, "Codes");
}));
sideBarMenu.AddAttribute(74, "Items", (RenderFragment)(items => {
items.OpenComponent<SideBarMenuItem>(75);
items.AddAttribute(76, "Icon", "far fa-circle");
items.AddAttribute(77, "Link", "Code/MissingCodes");
items.AddAttribute(78, "ChildContent", (RenderFragment)(item => {
item.AddMarkupContent(79, "\r\n                                Missing Codes\r\n                            ");
}));
items.CloseComponent();
items.AddMarkupContent(80, "\r\n                            ");
items.OpenComponent<SideBarMenuItem>(81);
items.AddAttribute(82, "Icon", "far fa-circle");
items.AddAttribute(83, "Link", "Code/ShowAllCodes/0");
items.AddAttribute(84, "ChildContent", (RenderFragment)(item => {
item.AddMarkupContent(85, "\r\n                                Show All\r\n                            ");
}));
items.CloseComponent();
}));
sideBarMenu.CloseComponent();
}));
sideBar.CloseComponent();
}));
sideBarContainer.CloseComponent();
                }));
                authorized.CloseComponent();
                authorized.AddMarkupContent(86, "\r\n\r\n        \r\n        ");
                authorized.OpenComponent<ContentWrapper>(87);
                authorized.AddAttribute(88, "ChildContent", (RenderFragment)(wrapper => {
// Body is the content of the page the router selected, so every authorized page appears inside
// ContentWrapper.
wrapper.AddContent(89, Body);
}));
                authorized.CloseComponent();
                authorized.AddMarkupContent(90, "\r\n        ");
                authorized.OpenComponent<MainFooter>(91);
                authorized.AddAttribute(92, "Default", (RenderFragment)(footer => {
footer.AddMarkupContent(93, "<strong>Copyright &copy; 2014-2020 </strong> All rights reserved.\r\n            ");
}));
                authorized.CloseComponent();
            }));
            // Pages reached while not authorized render bare, with no navbar, sidebar or footer
            // around them.
            builder.AddAttribute(94, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorized => {
                notAuthorized.AddContent(95, Body);
            }));
            builder.CloseComponent();
        }
            [Inject]
        private ILocalStorageService _localStorage { get; set; }

        /// <summary>
        /// Starts empty and is filled only after OnAfterRender's local storage read completes.
        /// </summary>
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
        /// <summary>
        /// Captured once when the layout instance is created, not refreshed on later renders.
        /// </summary>
        private DateTime dt = DateTime.Now;
        protected override void OnParametersSet() {

        }
        private void SeeAllMessages(Tuple<IDropdownFooter, MouseEventArgs> args) {
        }
        private void HandleContent(Tuple<INavBarMenuItem, MouseEventArgs> args) {
        }
        private void SeeAllNotifications(Tuple<IDropdownFooter, MouseEventArgs> args) {
        }
        /// <summary>
        /// isFirstRender is not checked, so the storage read and the three layout flags run after
        /// every render. The flags are set only once the await returns. Because no StateHasChanged
        /// call follows, assigning email does not by itself trigger another render. Being async
        /// void, the caller does not wait for this work.
        /// </summary>
        protected override async void OnAfterRender(bool isFirstRender) {
            string e = await _localStorage.GetItemAsStringAsync("emailAddress");
            this.email = e;
            // These flags go to the shared layout manager service, so the fixed footer, navbar and
            // sidebar apply to whatever uses that service.
            layoutManager.IsFooterFixed = true;
            layoutManager.IsNavBarFixed = true;
            layoutManager.IsSideBarFixed = true;
            // Called after the awaited read, so the base handler runs only once the stored email
            // has been fetched.
            base.OnAfterRender(isFirstRender);
        }

    }
}
