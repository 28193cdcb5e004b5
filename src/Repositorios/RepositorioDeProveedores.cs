/*
 * Answers supplier checks and writes supplier records, reusing the client/supplier base repository
 * for existence lookups, creation and patch updates. Company and Salesforce-code checks go to the
 * injected validations repository, and its richer results are collapsed into this interface's
 * two-value enums. The local Verificacion helper does the same for the base's boolean existence
 * checks. Creation and updates pass straight through to the base methods.
 */
using System;
using System.Collections.Generic;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Modelos;
using Dalrazo.Jsons.Modelos;
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeProveedores;

namespace Dalrazo.Api.Salesforce.Repositorios
{
    /// <summary>
    /// Proveedores, sus contactos y sus direcciones; la empresa y el código de Salesforce se verifican con las validaciones comunes.
    /// </summary>
    public class RepositorioDeProveedores : RepositorioDeClientesProveedores, IRepositorioDeProveedores
    {
        /// <summary>
        /// Validations repository, used only by VerificaEmpresa and VerificaCodigoSf.
        /// </summary>
        private readonly IRepositorioDeValidaciones repositorioDeValidaciones;

        /// <summary>
        /// The base receives the shared unit of work, the razón social repository and the fixed
        /// kind code "P".
        /// </summary>
        public RepositorioDeProveedores(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeRsocial p_repositorioDeRsocial, IRepositorioDeValidaciones p_repositorioDeValidaciones)
            : base(p_unidadDeTrabajo, p_repositorioDeRsocial, "P")
        {
            repositorioDeValidaciones = p_repositorioDeValidaciones;
        }

        /// <summary>
        /// Any validation result other than Correcto, such as NoExisteEmpresa, becomes NoCorrecto.
        /// </summary>
        public VerificacionDatos VerificaEmpresa(string p_empgrupo_cod, string p_emp_cod)
            => Verificacion(repositorioDeValidaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod) == IRepositorioDeValidaciones.VerificacionDatos.Correcto);

        /// <summary>
        /// The validations repository answers Correcto when the code is null or not yet registered
        /// for that company and table, and Existe when it is already taken. Existe therefore
        /// becomes NoCorrecto here, while a null code passes.
        /// </summary>
        public VerificacionCodigoSf VerificaCodigoSf(string p_empgrupo_cod, string p_emp_cod, string p_sf_cod, string p_tabla)
            => repositorioDeValidaciones.VerificaCodigoSf(p_empgrupo_cod, p_emp_cod, p_sf_cod, p_tabla) == IRepositorioDeValidaciones.VerificacionCodigoSf.Correcto
                ? VerificacionCodigoSf.Correcto
                : VerificacionCodigoSf.NoCorrecto;

        /// <summary>
        /// Each boolean existence check from the base becomes Correcto or NoCorrecto through
        /// Verificacion.
        /// </summary>
        public VerificacionDatos VerificaProveedor(string p_empgrupo_cod, int p_ggclipr_cod) => Verificacion(ExisteClienteProveedor(p_empgrupo_cod, p_ggclipr_cod));

        public VerificacionDatos VerificaContacto(string p_contactip_cod) => Verificacion(ExisteTipoDeContacto(p_contactip_cod));

        public VerificacionDatos VerificaContactoProveedor(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre)
            => Verificacion(ExisteContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre));

        /// <summary>
        /// Forwards every argument to the base Crea in the same order and returns its integer
        /// result. It adds null in the slot between p_rsocial_nom and the classification
        /// dictionary.
        /// </summary>
        public int CreaProveedor(string p_empgrupo_cod, string p_emp_cod, string p_sf_ggclipr, string p_ggclipr_nom, string p_rsocial_cod, string p_web, string p_portes_pd,
                                 string p_albval_sn, string p_detaliva_sn, int p_tipfactalb, int p_gvfacnivel_cod, int? p_n_copfactu, int? p_n_copfaccli,
                                 DateTime? p_f_alta, DateTime? p_f_baja, string p_ncodprove, string p_ggmenvio_cod, string p_ggvehiculo_cod, string p_monedas_cod,
                                 string p_ggestado_cod, int? p_central_cod, string p_gatariftip_def, string p_idiomas_cod, int? p_gvagente_cod,
                                 int p_ggclipr_fac, string p_gaunitip_pr, string p_factutipo_cod, string p_ggalbtip_cod, string p_ggfacagrup_cod,
                                 string p_modo_firma_fact, string p_rsocial_nom, IDictionary<string, string> p_ggcliclasi, IDictionary<string, string> p_ggcliprobs)
            => Crea(p_empgrupo_cod, p_emp_cod, p_sf_ggclipr, p_ggclipr_nom, p_rsocial_cod, p_web, p_portes_pd, p_albval_sn, p_detaliva_sn, p_tipfactalb, p_gvfacnivel_cod,
                    p_n_copfactu, p_n_copfaccli, p_f_alta, p_f_baja, p_ncodprove, p_ggmenvio_cod, p_ggvehiculo_cod, p_monedas_cod, p_ggestado_cod, p_central_cod,
                    p_gatariftip_def, p_idiomas_cod, p_gvagente_cod, p_ggclipr_fac, p_gaunitip_pr, p_factutipo_cod, p_ggalbtip_cod, p_ggfacagrup_cod,
                    p_modo_firma_fact, p_rsocial_nom, null, p_ggcliclasi, p_ggcliprobs);

        public void ActualizaProveedor(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, JsonPatchOperacion[] p_peticion)
            => ActualizaClienteProveedor(p_empgrupo_cod, p_ggclipr_cod, p_peticion);

        /// <summary>
        /// Maps true to Correcto and false to NoCorrecto.
        /// </summary>
        private static VerificacionDatos Verificacion(bool p_correcto) => p_correcto ? VerificacionDatos.Correcto : VerificacionDatos.NoCorrecto;
    }
}
