using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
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
        }

        public void ConfiguraAplicacion(ProveedorDeOpcionesDeConfiguracion p_opciones, IHostEnvironment p_entorno)
        {
        }
    }
#nullable restore
}
