using System;
using System.Collections.Generic;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.Repositorios
{
    /// <summary>
    /// Ofertas de venta: revisiones, capítulos y líneas.
    /// </summary>
    public interface IRepositorioDeOfertasVenta
    {
        /// <summary>
        /// Correcto cuando existe la revisión y es la última de la oferta.
        /// </summary>
        VerificacionOferta VerificaUltimaRevision(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, Permite p_permite);

        /// <summary>
        /// Crea la revisión 1 de la siguiente oferta del tipo, con sus capítulos y líneas.
        /// </summary>
        Oferta CreaOferta(string p_empgrupo_cod, string p_emp_cod, string p_sf_quote, string p_sf_oportunidad, string p_ggofetip_cod, int p_ggclipr_cod,
                          DateTime p_f_ofe, string p_ggestado_cod, string p_su_ref_ofe, string p_ggestcampa_cod, string p_monedas_cod, string p_rscodir_env,
                          string p_rsocdir_fac, IOfertasVentaCrea.Capitulo[] p_capitulos, IDictionary<string, string> p_ggofeclasi,
                          IDictionary<string, string> p_ggofeobs);

        /// <summary>
        /// Applies the JSON Patch operations in p_peticion to the revision named by type, offer
        /// number and revision.
        /// </summary>
        void ActualizaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, JsonPatchOperacion[] p_peticion);

        /// <summary>
        /// Cambia la dirección de facturación (FAC) o de envío (ENV) de la revisión.
        /// </summary>
        void ActualizaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_tipo,
                                JsonPatchOperacion[] p_peticion);

        /// <summary>
        /// Returns the created line in the use-case record, so the use case does not need its own
        /// mapping type.
        /// </summary>
        IOfertasVentaCreaLinea.Linea CreaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo,
                                               string p_sf_ggofelin, string p_gaart_cod, string p_descrip, string p_gaalmnom_cod, decimal p_c_uni1,
                                               decimal? p_pr_precio, decimal? p_pj_dtomed, string p_obser, DateTime? p_f_entrprev,
                                               IDictionary<string, string> p_ggofelcla, IDictionary<string, string> p_ggofelobs);

        void ActualizaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin,
                            JsonPatchOperacion[] p_peticion);

        void BorraLineaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin);

        /// <summary>
        /// OfertasVentaEliminaRevision calls this only after VerificaUltimaRevision with
        /// Permite.Eliminar has returned 0.
        /// </summary>
        void BorrarOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision);

        /// <summary>
        /// Several names share a value. PermiteRevision and PermitirEliminar equal Correcto (0),
        /// and ErrorFormatodatos equals PermiteOferta (1). A switch can list only one name per
        /// value, and callers treat 1 as not found.
        /// </summary>
        public enum VerificacionOferta
        {
            Correcto = 0,
            PermiteRevision = Correcto,
            PermitirEliminar = Correcto,
            PermiteOferta = 1,
            ErrorFormatodatos = PermiteOferta,
        }

        /// <summary>
        /// Para qué se verifica la revisión.
        /// </summary>
        public enum Permite
        {
            /// <summary>
            /// OfertasVentaActualizaDireccion passes Null; OfertasVentaEliminaRevision passes
            /// Eliminar before deleting a revision.
            /// </summary>
            Null,
            Eliminar,
        }

        /// <summary>
        /// Oferta creada.
        /// </summary>
        public record Oferta(string Ggofetip_cod, int N_ofe, int N_revision, decimal I_ofeext, IOfertasVentaCrea.Oferta.Capitulo[] Capitulos);
    }
}
