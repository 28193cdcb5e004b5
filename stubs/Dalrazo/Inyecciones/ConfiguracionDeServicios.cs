// Sustituto de la librería Dalrazo.Inyecciones del fabricante: solo los miembros que usa el módulo.
using Dalrazo.Inyecciones.Modelos;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Dalrazo.Inyecciones.Configuraciones
{
    public static class ConfiguracionDeServicios
    {
        /// <summary>
        /// Devuelve los servicios del host.
        /// </summary>
        public static IServiceCollection Servicios(ProveedorDeOpcionesDeInyeccion p_opciones) => p_opciones.Servicios;

        /// <summary>
        /// Quita todos los registros del servicio <typeparamref name="T"/>.
        /// </summary>
        public static IServiceCollection Quita<T>(this IServiceCollection p_servicios) => p_servicios.RemoveAll<T>();
    }
}
