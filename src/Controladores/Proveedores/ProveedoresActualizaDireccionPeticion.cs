using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.Json;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Controladores.Proveedores
{
    /// <summary>
    /// Tipo de dirección que se quiere actualizar, «Soc» = social, «Fac» = facturación, «Pag» = pago.
    /// </summary>
    [JsonConverter(typeof(JsonConvertidorEnumDescriptivo<ProveedoresActualizaDirecciontipoParametro>))]
    public enum ProveedoresActualizaDirecciontipoParametro
    {
        /// <summary>
        /// These names are what the route segment binds. Creating an address uses a separate
        /// TipoDireccion, whose names match these so that the Location built in CreaDireccion
        /// resolves here.
        /// </summary>
        Soc,
        Fac,
        Pag
    }

    /// <summary>
    /// <para>Extensiones del MCU para el método de acción ProveedoresActualizaDireccion</para>
    /// </summary>
    public class ProveedoresActualizaDirecciontipoParametroExtensiones
    {
        /// <summary>
        /// <para>Obtiene el modelo desde el modelo de almacén</para>
        /// </summary>
        public static IProveedoresActualizaDireccion.ProveedoresActualizaDirecciontipoParametro AModeloDeCasoDeUso(ProveedoresActualizaDirecciontipoParametro p_valor)
        {
            // Maps by name so the use case enum can differ in order or values. A new member needs
            // its own case.
            switch (p_valor)
            {
                case ProveedoresActualizaDirecciontipoParametro.Soc:
                    return IProveedoresActualizaDireccion.ProveedoresActualizaDirecciontipoParametro.Soc;
                case ProveedoresActualizaDirecciontipoParametro.Fac:
                    return IProveedoresActualizaDireccion.ProveedoresActualizaDirecciontipoParametro.Fac;
                case ProveedoresActualizaDirecciontipoParametro.Pag:
                    return IProveedoresActualizaDireccion.ProveedoresActualizaDirecciontipoParametro.Pag;
                // Reached for a cast integer that names no member, such as
                // (ProveedoresActualizaDirecciontipoParametro)7.
                default:
                    throw new ParametrosIncorrectosException();
            }
        }
    }

    /// <summary>
    /// <para>Extensiones del MCU para el método de acción ProveedoresActualizaDireccion</para>
    /// </summary>
    public static class ProveedoresActualizaDireccionExtensiones
    {
        /// <summary>
        /// <para>Ejecuta el método de acción ProveedoresActualizaDireccion con sintaxis de objeto</para>
        /// </summary>
        public static void Ejecuta(this IProveedoresActualizaDireccion p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ProveedoresActualizaDirecciontipoParametro p_tipo, JsonPatchOperacion[] p_peticion)
        {
            // Arguments are positional and two of them are strings, so the order must follow the
            // interface exactly.
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, ProveedoresActualizaDirecciontipoParametroExtensiones.AModeloDeCasoDeUso(p_tipo), p_peticion);
        }
    }
}
