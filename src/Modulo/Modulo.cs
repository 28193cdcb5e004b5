/*
 * Registers this module's services in the shared injection options. It removes the task service
 * and task state service registrations and adds scoped repositories for validations, rsocial,
 * clients, suppliers and sales offers, and it adds nothing to the application pipeline.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.Api.Salesforce.Repositorios;
using Dalrazo.Inyecciones.Configuraciones;
using Dalrazo.Inyecciones.Modelos;
using Dalrazo.Tareas.Servicios;


namespace Dalrazo.Api.Salesforce.Modulo
{
#nullable enable
    public class Modulo : IModulo
    {
        public void ConfiguraServicios(ProveedorDeOpcionesDeInyeccion p_opciones, IConfiguration p_configuracion, string p_entorno)
        {
            ConfiguracionDeServicios.Servicios(p_opciones).Quita<IServicioDeTareas>();
            ConfiguracionDeServicios.Servicios(p_opciones).Quita<IServicioDeEstadoDeTareas>();
            // Scoped lifetime gives one repository instance per request scope, shared by every
            // service resolved within that request.
            ConfiguracionDeServicios.Servicios(p_opciones).AddScoped<IRepositorioDeValidaciones, RepositorioDeValidaciones>();
            ConfiguracionDeServicios.Servicios(p_opciones).AddScoped<IRepositorioDeRsocial, RepositorioDeRsocial>();
            ConfiguracionDeServicios.Servicios(p_opciones).AddScoped<IRepositorioDeClientes, RepositorioDeClientes>();
            ConfiguracionDeServicios.Servicios(p_opciones).AddScoped<IRepositorioDeProveedores, RepositorioDeProveedores>();
            ConfiguracionDeServicios.Servicios(p_opciones).AddScoped<IRepositorioDeOfertasVenta, RepositorioDeOfertasVenta>();
        }

        /// <summary>
        /// Left empty, so this module adds no middleware or other application setup.
        /// </summary>
        public void ConfiguraAplicacion(ProveedorDeOpcionesDeConfiguracion p_opciones, IHostEnvironment p_entorno)
        {
        }
    }
#nullable restore
}
