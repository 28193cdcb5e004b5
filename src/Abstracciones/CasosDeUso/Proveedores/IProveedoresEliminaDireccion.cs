using System.Runtime.Serialization;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores
{
    /// <summary>
    /// Caso de uso Proveedores. Elimina la dirección de un tipo.
    /// </summary>
    public interface IProveedoresEliminaDireccion
    {
        void Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ProveedoresEliminaDirecciontipoParametro p_tipo);

        /// <summary>
        /// Tipo de dirección.
        /// </summary>
        public enum ProveedoresEliminaDirecciontipoParametro
        {
            /// <summary>
            /// There is no SOC member, so only FAC and PAG addresses can be deleted through this
            /// use case.
            /// </summary>
            [EnumMember(Value = "FAC")] Fac,
            [EnumMember(Value = "PAG")] Pag,
        }
    }
}
