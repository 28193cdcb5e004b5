using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Controladores.Clientes
{
    /// <summary>
    /// Extensiones.
    /// </summary>
    public static class ClientesActualizaDireccionExtensiones
    {
        /// <summary>
        /// Ejecución.
        /// </summary>
        public static void Ejecuta(this IClientesActualizaDireccion p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ClientesActualizaDirecciontipoParametro p_tipo, JsonPatchOperacion[] p_peticion)
            => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, ClientesActualizaDirecciontipoParametroExtensiones.AModeloDeCasoDeUso(p_tipo), p_peticion);
    }
}
