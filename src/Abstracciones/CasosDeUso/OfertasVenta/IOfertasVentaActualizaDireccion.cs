using System.Runtime.Serialization;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta
{
    /// <summary>
    /// Caso de uso OfertasVenta. Actualiza la dirección de facturación o de envío de una revisión.
    /// </summary>
    public interface IOfertasVentaActualizaDireccion
    {
        void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision,
                     OfertasVentaActualizaDirecciontipoParametro p_tipo, JsonPatchOperacion[] p_peticion);

        /// <summary>
        /// Tipo de dirección.
        /// </summary>
        public enum OfertasVentaActualizaDirecciontipoParametro
        {
            [EnumMember(Value = "FAC")] Fac,
            [EnumMember(Value = "ENV")] Env,
        }
    }
}
