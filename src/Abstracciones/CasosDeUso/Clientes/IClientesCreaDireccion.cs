using System.Runtime.Serialization;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes
{
    /// <summary>
    /// Caso de uso Clientes. Crea una dirección de un tipo.
    /// </summary>
    public interface IClientesCreaDireccion
    {
        Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, TipoDireccion p_tipo, string p_rscodir_nom, string p_dir, string p_cod_postal,
                          string p_iso_cod, string p_provi_cod, string p_poblac_cod, string p_poblac_nom, string p_telefonos, string p_telefax, string p_e_mail,
                          string p_ggmenvio_cod);

        /// <summary>
        /// Dirección creada.
        /// </summary>
        public record Direccion(string Rsocdir_cod);

        /// <summary>
        /// Tipo de dirección.
        /// </summary>
        public enum TipoDireccion
        {
            [EnumMember(Value = "SOC")] Soc,
            [EnumMember(Value = "ENV")] Env,
            [EnumMember(Value = "FAC")] Fac,
            [EnumMember(Value = "PAG")] Pag,
            [EnumMember(Value = "COR")] Cor,
        }
    }
}
