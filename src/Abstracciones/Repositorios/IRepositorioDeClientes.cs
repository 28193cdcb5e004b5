/*
 * Extends the shared contact and address contract with the client-only operations: checks that
 * report through VerificacionDatos, creation that returns the new client code, and patching of the
 * client record.
 */
using System;
using System.Collections.Generic;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.Repositorios
{
    /// <summary>
    /// Clientes, sus contactos y sus direcciones.
    /// </summary>
    public interface IRepositorioDeClientes : IRepositorioDeClientesProveedores
    {
        VerificacionDatos VerificaCliente(string p_empgrupo_cod, int p_ggclipr_cod);

        /// <summary>
        /// Correcto cuando existe el tipo de contacto.
        /// </summary>
        VerificacionDatos VerificaContacto(string p_contactip_cod);

        /// <summary>
        /// Takes the same four-part key (group, client code, contact type, name) that the contact
        /// methods of IRepositorioDeClientesProveedores use to pick one contact row.
        /// </summary>
        VerificacionDatos VerificaContactoCliente(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre);

        /// <summary>
        /// Crea el cliente, y su razón social si no existe; devuelve su código.
        /// </summary>
        int CreaCliente(string p_empgrupo_cod, string p_emp_cod, string p_sf_ggclipr, string p_ggclipr_nom, string p_rsocial_cod, string p_web, string p_portes_pd,
                        string p_albval_sn, string p_detaliva_sn, int p_tipfactalb, int p_gvfacnivel_cod, int? p_n_copfactu, int? p_n_copfaccli,
                        DateTime? p_f_alta, DateTime? p_f_baja, string p_ncodprove, string p_ggmenvio_cod, string p_ggvehiculo_cod, string p_monedas_cod,
                        string p_ggestado_cod, int? p_central_cod, string p_gatariftip_def, string p_idiomas_cod, int? p_gvagente_cod,
                        int p_ggclipr_fac, string p_gaunitip_pr, string p_factutipo_cod, string p_ggalbtip_cod, string p_ggfacagrup_cod,
                        string p_modo_firma_fact, string p_rsocial_nom, IClientesCrea.CondicionCliente p_rsoccondi,
                        IDictionary<string, string> p_ggcliclasi, IDictionary<string, string> p_ggcliprobs);

        /// <summary>
        /// The change arrives as JSON Patch operations, like the other Actualiza methods of these
        /// repositories.
        /// </summary>
        void ActualizaCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, JsonPatchOperacion[] p_peticion);

        /// <summary>
        /// Ok shares its value with Correcto, and ErrorFormatodatos shares its value with
        /// NoExisteCliente, so a switch can list only one name of each pair, and ToString may print
        /// either name.
        /// </summary>
        public enum VerificacionDatos
        {
            Correcto = 0,
            Ok = Correcto,
            NoExisteCliente = 1,
            ErrorFormatodatos = NoExisteCliente,
            ErrorBaseDatos = 2,
        }
    }
}
