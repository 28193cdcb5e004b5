using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.Repositorios
{
    /// <summary>
    /// Razones sociales y sus direcciones.
    /// </summary>
    public interface IRepositorioDeRsocial
    {
        VerificacionRsocial VerificaRsocial(string p_rsocial_cod);

        /// <summary>
        /// Crea una dirección con el siguiente código de la razón social y lo devuelve.
        /// </summary>
        string CreaDireccion(string p_rsocial_cod, string p_rscodir_nom, string p_dir, string p_cod_postal, string p_iso_cod, string p_provi_cod,
                             string p_poblac_cod, string p_poblac_nom, string p_telefonos, string p_telefax, string p_e_mail, string p_ggmenvio_cod);

        void ActualizaDireccion(string p_rsocial_cod, string p_rsocdir_cod, JsonPatchOperacion[] p_peticion);

        public enum VerificacionRsocial
        {
            Correcto = 0,
            NoCorrecto = 1,
        }
    }
}
