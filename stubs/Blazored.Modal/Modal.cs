// Stand-in for Blazored.Modal: the modal service, its parameters and its registration, as the IrController UI uses them.
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;

namespace Blazored.Modal
{
    /// <summary>
    /// Here a Dictionary subclass; Blazored.Modal's ModalParameters is a class of its own with Add
    /// and Get.
    /// </summary>
    public class ModalParameters : Dictionary<string, object>
    {
    }

    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddBlazoredModal(this IServiceCollection services)
        {
            return services.AddScoped<IModalService, ModalService>();
        }
    }
}

namespace Blazored.Modal.Services
{
    public interface IModalService
    {
        void Show<T>(string title, ModalParameters parameters) where T : IComponent;
    }

    public class ModalService : IModalService
    {
        internal event Action<string, Type, ModalParameters> OnShow;

        public void Show<T>(string title, ModalParameters parameters) where T : IComponent
        {
            OnShow?.Invoke(title, typeof(T), parameters);
        }
    }
}
