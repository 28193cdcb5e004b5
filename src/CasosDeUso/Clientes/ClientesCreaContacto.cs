/*
 * Creates a contact for an existing client. Two checks run in order before creation. The client is
 * checked by group code and number. Then the contact type code is checked on its own, with no
 * client or company in that call. A data-format result from either check raises NoExisteException,
 * and any other non-Ok result raises NotSupportedException. Only then does the repository create
 * the contact, with the phone, email, comment, address code and classification dictionary passed
 * through. Nothing is returned to the caller.
 */
#region Referencias
using System;
using System.Collections.Generic;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Modelos;
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeClientes;
#endregion

namespace Dalrazo.Api.Salesforce.CasosDeUso.Clientes
{
    [CasoDeUso(typeof(IClientesCreaContacto), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class ClientesCreaContacto : CasoDeUso, IClientesCreaContacto
    {
        private readonly IRepositorioDeClientes repositorio;

        public ClientesCreaContacto(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes p_repositorio) : base(p_unidadDeTrabajo)
        {
            this.repositorio = p_repositorio;
        }

        public void Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, string p_sf_cod, string p_contactip_cod, string p_nombre, string p_telefonos, string p_telefax, string p_e_mail, string p_comentario, string p_telefmovil, string p_rsocdir_cod, IDictionary<string, string> p_rsoccontacla)
        {
            this.Ejecuta(() =>
            {
                // Runs first, so a missing client is reported before the contact type is looked
                // at.
                var cliente = this.repositorio.VerificaCliente(p_empgrupo_cod, p_ggclipr_cod);
                switch (cliente)
                {
                    case VerificacionDatos.Ok:
                        break;
                    case VerificacionDatos.ErrorFormatodatos:
                        // The same message-less exception is used for both checks, so the caller
                        // cannot tell which one failed.
                        throw new NoExisteException();
                    case VerificacionDatos.ErrorBaseDatos:
                    default:
                        throw new NotSupportedException();
                }
                // This checks only the contact type code. It does not check whether a contact with
                // this name already exists for the client.
                var contacto = this.repositorio.VerificaContacto(p_contactip_cod);
                switch (contacto)
                {
                    case VerificacionDatos.Ok:
                        break;
                    case VerificacionDatos.ErrorFormatodatos:
                        throw new NoExisteException();
                    case VerificacionDatos.ErrorBaseDatos:
                    default:
                        throw new NotSupportedException();
                }

                // Reached only after both checks return Ok. p_rsoccontacla is passed as the same
                // dictionary reference, and its contents are not looked at here.
                this.repositorio.CreaContacto(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, p_sf_cod, p_contactip_cod, p_nombre, p_telefonos, p_telefax, p_e_mail, p_comentario, p_telefmovil, p_rsocdir_cod, p_rsoccontacla);
            });
        }
    }

}
