/*
 * Defines the JSON body for creating a client contact, whose data-annotation limits are checked
 * during model validation. An extension flattens that body into the positional parameters of
 * IClientesCreaContacto.Ejecuta.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;

namespace Dalrazo.Api.Salesforce.Controladores.Clientes
{
    [DataContract(Name = "ClientesCreaContactoContacto")]
    public class ClientesCreaContactoContacto
    {
        /// <summary>
        /// Required rejects null and, by default, empty strings. Unlike the other required fields,
        /// it has no length cap.
        /// </summary>
        [Required]
        public string Sf_cod { get; set; }
        
        [Required]
        [MaxLength(15)]
        public string Contactip_cod { get; set; }
        
        [Required]
        [MaxLength(40)]
        public string Nombre { get; set; }
        
        [MaxLength(25)]
        public string Telefonos { get; set; }
        
        [MaxLength(25)]
        public string Telefax { get; set; }
        
        [MaxLength(100)]
        public string E_mail { get; set; }
        
        [MaxLength(400)]
        public string Comentario { get; set; }
        
        [MaxLength(25)]
        public string Telefmovil { get; set; }
        
        [MaxLength(15)]
        public string Rsocdir_cod { get; set; }
        
        /// <summary>
        /// An optional key/value map passed to the use case unchanged. No size or key validation is
        /// applied here, and it may be null.
        /// </summary>
        public IDictionary<string, string> Rsoccontacla { get; set; }
    }
    
    public static class ClientesCreaContactoExtensiones
    {
        /// <summary>
        /// Parameter order mirrors the use-case signature: the path keys come first, then the body
        /// fields in declaration order. Null optional fields are forwarded as null.
        /// </summary>
        public static void Ejecuta
        (
            this IClientesCreaContacto p_casoDeUso,
            string p_empgrupo_cod,
            int p_ggclipr_cod,
            string p_emp_cod,
            ClientesCreaContactoContacto p_peticion
        ) {
            p_casoDeUso.Ejecuta
            (
                p_empgrupo_cod,
                p_ggclipr_cod,
                p_emp_cod,
                p_peticion.Sf_cod,
                p_peticion.Contactip_cod,
                p_peticion.Nombre,
                p_peticion.Telefonos,
                p_peticion.Telefax,
                p_peticion.E_mail,
                p_peticion.Comentario,
                p_peticion.Telefmovil,
                p_peticion.Rsocdir_cod,
                p_peticion.Rsoccontacla
            );
        }
    }
}
