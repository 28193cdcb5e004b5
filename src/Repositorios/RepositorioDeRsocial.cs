/*
 * Checks that a razón social exists, adds numbered addresses under it and patches existing ones.
 * New address codes are derived per razón social from the highest code already stored. Updates are
 * built by ParcheJson.Cambios from the patch operations and the column list in camposDireccion.
 */
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Modelos;
using Dalrazo.Jsons.Modelos;
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeRsocial;

namespace Dalrazo.Api.Salesforce.Repositorios
{
    /// <summary>
    /// Razones sociales y sus direcciones.
    /// </summary>
    public class RepositorioDeRsocial : Repositorio, IRepositorioDeRsocial
    {
        /// <summary>
        /// Address columns passed to ParcheJson.Cambios. The key columns rsocial_cod and
        /// rsocdir_cod, which filter the update, are not among them.
        /// </summary>
        private static readonly string[] camposDireccion =
            ["rscodir_nom", "dir", "cod_postal", "iso_cod", "provi_cod", "poblac_cod", "poblac_nom", "telefonos", "telefax", "e_mail", "ggmenvio_cod"];

        public RepositorioDeRsocial(IUnidadDeTrabajo p_unidadDeTrabajo) : base(p_unidadDeTrabajo)
        {
        }

        public VerificacionRsocial VerificaRsocial(string p_rsocial_cod)
            => Existe("SELECT 1 FROM rsocial WHERE rsocial_cod = @rsocial_cod", new { rsocial_cod = p_rsocial_cod })
                ? VerificacionRsocial.Correcto
                : VerificacionRsocial.NoCorrecto;

        public string CreaDireccion(string p_rsocial_cod, string p_rscodir_nom, string p_dir, string p_cod_postal, string p_iso_cod, string p_provi_cod,
                                    string p_poblac_cod, string p_poblac_nom, string p_telefonos, string p_telefax, string p_e_mail, string p_ggmenvio_cod)
        {
            // Codes are stored as text but compared as integers, so "10" ranks above "9", and
            // existing codes must parse as integers for the cast. For example, codes "1", "2" and
            // "10" give "11". A razón social with no addresses gets COALESCE 0 + 1, so "1".
            string l_rsocdir_cod = Consulta("SELECT COALESCE(MAX(rsocdir_cod::integer), 0) + 1 FROM rsocdir WHERE rsocial_cod = @rsocial_cod",
                                            new { rsocial_cod = p_rsocial_cod }).ToString();
            Inserta("rsocdir", new
            {
                rsocial_cod = p_rsocial_cod,
                rsocdir_cod = l_rsocdir_cod,
                rscodir_nom = p_rscodir_nom,
                dir = p_dir,
                cod_postal = p_cod_postal,
                iso_cod = p_iso_cod,
                provi_cod = p_provi_cod,
                poblac_cod = p_poblac_cod,
                poblac_nom = p_poblac_nom,
                telefonos = p_telefonos,
                telefax = p_telefax,
                e_mail = p_e_mail,
                ggmenvio_cod = p_ggmenvio_cod,
            });

            // Returned as text, the same form in which it was inserted.
            return l_rsocdir_cod;
        }

        /// <summary>
        /// The row is matched on both rsocial_cod and rsocdir_cod, because address codes only count
        /// within one razón social.
        /// </summary>
        public void ActualizaDireccion(string p_rsocial_cod, string p_rsocdir_cod, JsonPatchOperacion[] p_peticion)
            => Actualiza("rsocdir", ParcheJson.Cambios(p_peticion, camposDireccion), new { rsocial_cod = p_rsocial_cod, rsocdir_cod = p_rsocdir_cod });
    }
}
