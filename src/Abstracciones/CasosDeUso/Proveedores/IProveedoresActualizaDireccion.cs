using System.Runtime.Serialization;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores
{
    /// <summary>
    /// Caso de uso Proveedores. Actualiza la dirección de un tipo.
    /// </summary>
    public interface IProveedoresActualizaDireccion
    {
        void Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ProveedoresActualizaDirecciontipoParametro p_tipo, JsonPatchOperacion[] p_peticion);

        /// <summary>
        /// Tipo de dirección.
        /// </summary>
        public enum ProveedoresActualizaDirecciontipoParametro
        {
            [EnumMember(Value = "SOC")] Soc,
            [EnumMember(Value = "FAC")] Fac,
            [EnumMember(Value = "PAG")] Pag,
        }
    }
}
