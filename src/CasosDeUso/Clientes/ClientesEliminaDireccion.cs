/*
 * Removes one typed address of a client. It first verifies the client through the repository,
 * turns a failed check into an exception, and then deletes the address whose type is passed as a
 * string. The work runs inside a delegate passed to the inherited Ejecuta.
 */
#region Referencias

using System;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Modelos;
using Dalrazo.Utilidades;
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeClientes;

#endregion

namespace Dalrazo.Api.Salesforce.CasosDeUso.Clientes
{
    /// <summary>
    /// Registers the class under the IClientesEliminaDireccion interface with the scoped
    /// dependency-injection lifetime.
    /// </summary>
    [CasoDeUso(typeof(IClientesEliminaDireccion), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class ClientesEliminaDireccion : CasoDeUso, IClientesEliminaDireccion
    {
        #region Variables
        /// <summary>
        /// This repository provides both the client check and the address deletion.
        /// </summary>
        private readonly IRepositorioDeClientes repositorio;
        #endregion

        #region Constructores

        /// <summary>
        /// The unit of work is handed to the CasoDeUso base.
        /// </summary>
        public ClientesEliminaDireccion(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes p_repositorio) : base(p_unidadDeTrabajo)
        {
            this.repositorio = p_repositorio;
        }
        #endregion

        #region Metodos

        /// <summary>
        /// p_tipo can only be ENV, FAC, PAG or COR, because the parameter enum has no SOC member.
        /// </summary>
        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, IClientesEliminaDireccion.ClientesEliminaDirecciontipoParametro p_tipo)
        {
            // The check and the deletion run together as one delegate.
            this.Ejecuta(() =>
            {
                // The address itself is not verified; only the client's existence is checked
                // before deleting.
                var cliente = this.repositorio.VerificaCliente(p_empgrupo_cod, p_ggclipr_cod);
                switch (cliente)
                {
                    case VerificacionDatos.Ok:
                        break;
                    case VerificacionDatos.ErrorFormatodatos:
                        // Unlike contact deletion, this exception carries no message text.
                        throw new NoExisteException();
                    case VerificacionDatos.ErrorBaseDatos:
                    // A database error, and any value not listed, throws NotSupportedException.
                    default:
                        throw new NotSupportedException();
                }
                // ValorEnum converts the enum to the string the repository expects for the address
                // type.
                this.repositorio.EliminaDireccion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_tipo.ValorEnum());
            });
        }
        #endregion
    }
}
