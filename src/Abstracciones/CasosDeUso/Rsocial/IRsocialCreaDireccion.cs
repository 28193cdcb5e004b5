namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Rsocial
{
    /// <summary>
    /// Caso de uso Rsocial. Crea una dirección de la razón social.
    /// </summary>
    public interface IRsocialCreaDireccion
    {
        Direccion Ejecuta(string p_rsocial_cod, string p_rscodir_nom, string p_dir, string p_cod_postal, string p_iso_cod, string p_provi_cod, string p_poblac_cod,
                          string p_poblac_nom, string p_telefonos, string p_telefax, string p_e_mail, string p_ggmenvio_cod);

        /// <summary>
        /// Dirección creada.
        /// </summary>
        public record Direccion(string Rsocdir_cod);
    }
}
