using System.Runtime.Serialization;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes
{
    /// <summary>
    /// Caso de uso Clientes. Elimina la dirección de un tipo.
    /// </summary>
    public interface IClientesEliminaDireccion
    {
        void Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ClientesEliminaDirecciontipoParametro p_tipo);

        /// <summary>
        /// Tipo de dirección.
        /// </summary>
        public enum ClientesEliminaDirecciontipoParametro
        {
            [EnumMember(Value = "ENV")] Env,
            [EnumMember(Value = "FAC")] Fac,
            [EnumMember(Value = "PAG")] Pag,
            [EnumMember(Value = "COR")] Cor,
        }
    }
}
