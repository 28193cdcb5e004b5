using System.Runtime.Serialization;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes
{
    /// <summary>
    /// Caso de uso Clientes. Actualiza la dirección de un tipo.
    /// </summary>
    public interface IClientesActualizaDireccion
    {
        void Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ClientesActualizaDirecciontipoParametro p_tipo, JsonPatchOperacion[] p_peticion);

        /// <summary>
        /// Tipo de dirección.
        /// </summary>
        public enum ClientesActualizaDirecciontipoParametro
        {
            [EnumMember(Value = "SOC")] Soc,
            [EnumMember(Value = "ENV")] Env,
            [EnumMember(Value = "FAC")] Fac,
            [EnumMember(Value = "PAG")] Pag,
            [EnumMember(Value = "COR")] Cor,
        }
    }
}
