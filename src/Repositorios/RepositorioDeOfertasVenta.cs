/*
 * Keeps sale offers in ggofe (one row per revision), ggofecap (chapters) and ggofelin (lines), all
 * keyed by group, company, offer type, offer number and revision. Every statement gets those five
 * keys from the anonymous object built by Revision. Its property names become the @ parameters of
 * filtroOferta and filtroRevision, and through Fila they become the JSON keys matched to columns.
 * Creating an offer writes the header with a total summed in memory. Each later line insert, patch
 * or delete calls ActualizaTotal, which recomputes the header's i_ofeext in SQL from the stored
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Modelos;
using Dalrazo.Jsons.Modelos;
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeOfertasVenta;

namespace Dalrazo.Api.Salesforce.Repositorios
{
    /// <summary>
    /// Ofertas de venta: revisiones, capítulos y líneas. Tras cada cambio de líneas, i_ofeext de la revisión es la suma de sus i_netoext.
    /// </summary>
    public class RepositorioDeOfertasVenta : Repositorio, IRepositorioDeOfertasVenta
    {
        #region Variables

        /// <summary>
        /// Names given to ParcheJson.Cambios for revision patches; each key of the returned object
        /// becomes a "column = r.column" term in Actualiza, so every name here has to be a ggofe
        /// column.
        /// </summary>
        private static readonly string[] camposRevision =
            ["rscodir_env", "rsocdir_fac", "f_ofe", "ggestado_cod", "su_ref_ofe", "ggestcampa_cod", "monedas_cod", "ggofeclasi", "ggofeobs"];

        /// <summary>
        /// Same role for line patches against ggofelin; i_netoext is included, so a patch can set
        /// it directly before the header is re-summed.
        /// </summary>
        private static readonly string[] camposLinea =
            ["sf_ggofelin", "gaart_cod", "descrip", "gaalmnom_cod", "c_uni1", "pr_precio", "pj_dtomed", "i_netoext", "obser", "f_entrprev", "ggofelcla", "ggofelobs"];

        /// <summary>
        /// The @ names match the properties of the Revision object, because Consulta names each
        /// parameter after a property.
        /// </summary>
        private const string filtroOferta = "empgrupo_cod = @empgrupo_cod AND emp_cod = @emp_cod AND ggofetip_cod = @ggofetip_cod AND n_ofe = @n_ofe";

        private const string filtroRevision = filtroOferta + " AND n_revision = @n_revision";

        #endregion

        #region Constructores

        public RepositorioDeOfertasVenta(IUnidadDeTrabajo p_unidadDeTrabajo) : base(p_unidadDeTrabajo)
        {
        }

        #endregion

        #region Revisiones

        /// <summary>
        /// Compares MAX(n_revision) of the offer with the requested number. With revisions 1 and 2,
        /// a request for 2 gives true and Correcto, while a request for 1 gives false. An offer
        /// with no rows gives NULL, which Consulta returns as null. Both of these fall to
        /// PermiteOferta.
        /// </summary>
        public VerificacionOferta VerificaUltimaRevision(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, Permite p_permite)
            => Consulta($"SELECT MAX(n_revision) = @n_revision FROM ggofe WHERE {filtroOferta}", Revision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision)) is true
                ? VerificacionOferta.Correcto
                : VerificacionOferta.PermiteOferta;

        public Oferta CreaOferta(string p_empgrupo_cod, string p_emp_cod, string p_sf_quote, string p_sf_oportunidad, string p_ggofetip_cod, int p_ggclipr_cod,
                                 DateTime p_f_ofe, string p_ggestado_cod, string p_su_ref_ofe, string p_ggestcampa_cod, string p_monedas_cod, string p_rscodir_env,
                                 string p_rsocdir_fac, IOfertasVentaCrea.Capitulo[] p_capitulos, IDictionary<string, string> p_ggofeclasi,
                                 IDictionary<string, string> p_ggofeobs)
        {
            // Next offer number within group, company and type: with offers 1 to 7 it yields 8,
            // and with none COALESCE gives 0 + 1 = 1.
            int l_n_ofe = (int)Consulta("SELECT COALESCE(MAX(n_ofe), 0) + 1 FROM ggofe WHERE empgrupo_cod = @empgrupo_cod AND emp_cod = @emp_cod AND ggofetip_cod = @ggofetip_cod",
                                        new { empgrupo_cod = p_empgrupo_cod, emp_cod = p_emp_cod, ggofetip_cod = p_ggofetip_cod });
            // New offers always start at revision 1; the same key object feeds the header, chapter
            // and line inserts.
            object l_revision = Revision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, l_n_ofe, 1);
            // Summed from the caller's I_netoext values across all chapters, not recomputed from
            // quantity and price: lines of 100 and 50.5 give 150.5, and no lines give 0.
            decimal l_i_ofeext = p_capitulos.SelectMany(p_capitulo => p_capitulo.Lineas).Sum(p_linea => p_linea.I_netoext);
            // Fila merges the keys and these fields into one JSON row; the dictionaries become
            // nested JSON objects, and ggofe columns with no key here stay null through
            // jsonb_populate_record.
            Inserta("ggofe", l_revision, new
            {
                sf_quote = p_sf_quote,
                sf_oportunidad = p_sf_oportunidad,
                ggclipr_cod = p_ggclipr_cod,
                rscodir_env = p_rscodir_env,
                rsocdir_fac = p_rsocdir_fac,
                f_ofe = p_f_ofe,
                ggestado_cod = p_ggestado_cod,
                su_ref_ofe = p_su_ref_ofe,
                ggestcampa_cod = p_ggestcampa_cod,
                monedas_cod = p_monedas_cod,
                i_ofeext = l_i_ofeext,
                ggofeclasi = p_ggofeclasi,
                ggofeobs = p_ggofeobs,
            });

            // The outer and inner ToArray force the lazy Select to run now. Without them, no
            // chapter or line rows would be written before the Salesforce codes are saved and the
            // offer is returned.
            IOfertasVentaCrea.Oferta.Capitulo[] l_capitulos = p_capitulos.Select((p_capitulo, p_indice) =>
            {
                // Chapters are numbered from 1 by their position in p_capitulos.
                Inserta("ggofecap", l_revision, new { capitulo = p_indice + 1, descrip = p_capitulo.Descrip });
                return new IOfertasVentaCrea.Oferta.Capitulo(p_indice + 1, p_capitulo.Descrip, p_capitulo.Lineas.Select((p_linea, p_n_lin) =>
                {
                    // Line numbers restart at 1 in each chapter; the caller's line object supplies
                    // the remaining columns, merged after the keys.
                    Inserta("ggofelin", l_revision, new { capitulo = p_indice + 1, n_lin = p_n_lin + 1 }, p_linea);
                    return new IOfertasVentaCrea.Oferta.Capitulo.Linea(p_n_lin + 1, p_linea.Gaart_cod, p_linea.C_uni1, p_linea.Pr_precio, p_linea.Pj_dtomed, p_linea.I_netoext);
                }).ToArray());
            }).ToArray();
            // The quote code goes under REVISION and the opportunity code under OFERTA; a null
            // code stores nothing.
            GuardaCodigoSf(p_empgrupo_cod, p_emp_cod, "REVISION", p_sf_quote);
            GuardaCodigoSf(p_empgrupo_cod, p_emp_cod, "OFERTA", p_sf_oportunidad);

            return new Oferta(p_ggofetip_cod, l_n_ofe, 1, l_i_ofeext, l_capitulos);
        }

        /// <summary>
        /// An empty set of changes makes Actualiza return without running SQL; otherwise the update
        /// matches all five revision keys.
        /// </summary>
        public void ActualizaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, JsonPatchOperacion[] p_peticion)
            => Actualiza("ggofe", ParcheJson.Cambios(p_peticion, camposRevision), Revision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision));

        /// <summary>
        /// «/rsocdir_cod» es la dirección que usa la revisión para facturar (FAC, rsocdir_fac) o para enviar (ENV, rscodir_env).
        /// </summary>
        public void ActualizaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_tipo,
                                       JsonPatchOperacion[] p_peticion)
        {
            JsonObject l_cambios = new();
            // Only rsocdir_cod is read from the patch; if it is absent, l_cambios stays empty and
            // no update runs.
            if (ParcheJson.Cambios(p_peticion, "rsocdir_cod").TryGetPropertyValue("rsocdir_cod", out JsonNode l_rsocdir_cod))
            {
                // Any type other than FAC goes to rscodir_env. DeepClone is needed because a
                // JsonNode can have only one parent, and l_rsocdir_cod still belongs to the object
                // returned by Cambios.
                l_cambios[p_tipo == "FAC" ? "rsocdir_fac" : "rscodir_env"] = l_rsocdir_cod?.DeepClone();
            }

            Actualiza("ggofe", l_cambios, Revision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision));
        }

        /// <summary>
        /// Borra la revisión con sus capítulos y líneas.
        /// </summary>
        public void BorrarOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision)
            => Consulta($"DELETE FROM ggofe WHERE {filtroRevision}", Revision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision));

        #endregion

        #region Lineas

        /// <summary>
        /// Crea la línea con el siguiente n_lin del capítulo; i_netoext = c_uni1 * pr_precio * (1 - pj_dtomed / 100), con precio o descuento nulos como 0.
        /// </summary>
        public IOfertasVentaCreaLinea.Linea CreaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo,
                                                      string p_sf_ggofelin, string p_gaart_cod, string p_descrip, string p_gaalmnom_cod, decimal p_c_uni1,
                                                      decimal? p_pr_precio, decimal? p_pj_dtomed, string p_obser, DateTime? p_f_entrprev,
                                                      IDictionary<string, string> p_ggofelcla, IDictionary<string, string> p_ggofelobs)
        {
            object l_revision = Revision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
            int l_n_lin = (int)Consulta($"SELECT COALESCE(MAX(n_lin), 0) + 1 FROM ggofelin WHERE {filtroRevision} AND capitulo = @capitulo", l_revision, new { capitulo = p_capitulo });
            // Example: 10 units at 5 with a 20 discount give 10 * 5 * (1 - 0.2) = 40. With no
            // price the result is 0, and with no discount it is quantity times price.
            decimal l_i_netoext = p_c_uni1 * (p_pr_precio ?? 0) * (1 - (p_pj_dtomed ?? 0) / 100);
            // The row is built as an IOfertasVentaCrea.Capitulo.Linea so it serializes to the same
            // keys as the lines written by CreaOferta.
            Inserta("ggofelin", l_revision, new { capitulo = p_capitulo, n_lin = l_n_lin },
                    new IOfertasVentaCrea.Capitulo.Linea(p_sf_ggofelin, p_gaart_cod, p_descrip, p_gaalmnom_cod, p_c_uni1, p_pr_precio, p_pj_dtomed, l_i_netoext,
                                                         p_obser, p_f_entrprev, p_ggofelcla, p_ggofelobs));
            // Re-sums the header inside the same transaction, so i_ofeext includes the new line.
            ActualizaTotal(l_revision);

            return new IOfertasVentaCreaLinea.Linea(l_n_lin, p_gaart_cod, p_c_uni1, p_pr_precio, p_pj_dtomed, l_i_netoext);
        }

        public void ActualizaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin,
                                   JsonPatchOperacion[] p_peticion)
        {
            object l_revision = Revision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
            // The keys are the revision plus chapter and line number.
            Actualiza("ggofelin", ParcheJson.Cambios(p_peticion, camposLinea), l_revision, new { capitulo = p_capitulo, n_lin = p_n_lin });
            // This runs even when nothing was updated; the header then simply gets the current sum
            // of its lines.
            ActualizaTotal(l_revision);
        }

        public void BorraLineaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin)
        {
            object l_revision = Revision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);
            // A line number that does not exist deletes no rows and raises no error.
            Consulta($"DELETE FROM ggofelin WHERE {filtroRevision} AND capitulo = @capitulo AND n_lin = @n_lin", l_revision, new { capitulo = p_capitulo, n_lin = p_n_lin });
            // Removing the last line sets i_ofeext to 0 through the COALESCE in ActualizaTotal.
            ActualizaTotal(l_revision);
        }

        #endregion

        /// <summary>
        /// Claves de una revisión.
        /// </summary>
        private static object Revision(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision)
            => new { empgrupo_cod = p_empgrupo_cod, emp_cod = p_emp_cod, ggofetip_cod = p_ggofetip_cod, n_ofe = p_n_ofe, n_revision = p_n_revision };

        /// <summary>
        /// Pone en i_ofeext de la revisión la suma de los i_netoext de sus líneas.
        /// </summary>
        private void ActualizaTotal(object p_revision)
            => Consulta($"UPDATE ggofe SET i_ofeext = (SELECT COALESCE(SUM(i_netoext), 0) FROM ggofelin WHERE {filtroRevision}) WHERE {filtroRevision}", p_revision);
    }
}
