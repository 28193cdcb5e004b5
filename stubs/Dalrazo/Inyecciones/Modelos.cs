// Sustituto de la librería Dalrazo.Inyecciones del fabricante: solo los miembros que usa el módulo.
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Dalrazo.Inyecciones.Modelos
{
    /// <summary>
    /// Módulo que carga el host de la API: añade sus servicios y configura la aplicación.
    /// </summary>
    public interface IModulo
    {
        void ConfiguraServicios(ProveedorDeOpcionesDeInyeccion p_opciones, IConfiguration p_configuracion, string p_entorno);

        void ConfiguraAplicacion(ProveedorDeOpcionesDeConfiguracion p_opciones, IHostEnvironment p_entorno);
    }

    /// <summary>
    /// Da acceso a los servicios del host.
    /// </summary>
    public class ProveedorDeOpcionesDeInyeccion
    {
        public IServiceCollection Servicios { get; }

        public ProveedorDeOpcionesDeInyeccion(IServiceCollection p_servicios) => Servicios = p_servicios;
    }

    /// <summary>
    /// Da acceso a la aplicación del host.
    /// </summary>
    public class ProveedorDeOpcionesDeConfiguracion
    {
        public IApplicationBuilder Aplicacion { get; }

        public ProveedorDeOpcionesDeConfiguracion(IApplicationBuilder p_aplicacion) => Aplicacion = p_aplicacion;
    }
}
