/*
 * Declares the contact and address operations that clients and suppliers share. Contacts are keyed
 * by group, client or supplier code, contact type and name, and addresses by group, code and a
 * type string.
 */
using System.Collections.Generic;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.Repositorios
{
    /// <summary>
    /// Contactos y direcciones, iguales para clientes y proveedores.
    /// </summary>
    public interface IRepositorioDeClientesProveedores
    {
        void CreaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, string p_sf_cod, string p_contactip_cod, string p_nombre, string p_telefonos,
                          string p_telefax, string p_e_mail, string p_comentario, string p_telefmovil, string p_rsocdir_cod, IDictionary<string, string> p_rsoccontacla);

        void ActualizaContacto(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, JsonPatchOperacion[] p_peticion);

        /// <summary>
        /// Parameter order differs from ActualizaContacto: here p_ggclipr_cod comes second and
        /// p_emp_cod last, so positional callers must follow each signature.
        /// </summary>
        void EliminaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, string p_emp_cod);

        /// <summary>
        /// Crea una dirección de la razón social y la enlaza para el tipo; devuelve su código.
        /// </summary>
        string CreaDireccion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_tipo, string p_rscodir_nom, string p_dir, string p_cod_postal,
                             string p_iso_cod, string p_provi_cod, string p_poblac_cod, string p_poblac_nom, string p_telefonos, string p_telefax, string p_e_mail,
                             string p_ggmenvio_cod);

        void ActualizaDireccion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_tipo, JsonPatchOperacion[] p_peticion);

        /// <summary>
        /// Like ActualizaDireccion, it picks the address by its type string and not by an address
        /// code.
        /// </summary>
        void EliminaDireccion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_tipo);
    }
}
