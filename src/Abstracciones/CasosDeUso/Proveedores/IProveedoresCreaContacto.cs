/*
 * Declares the use case that creates a supplier contact from its key codes, its contact fields and
 * a string-to-string map, returning nothing.
 */
using System.Collections.Generic;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores
{
    /// <summary>
    /// Caso de uso Proveedores. Crea un contacto.
    /// </summary>
    public interface IProveedoresCreaContacto
    {
        void Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, string p_sf_cod, string p_contactip_cod, string p_nombre, string p_telefonos,
                     string p_telefax, string p_e_mail, string p_comentario, string p_telefmovil, string p_rsocdir_cod, IDictionary<string, string> p_rsoccontacla);
    }
}
