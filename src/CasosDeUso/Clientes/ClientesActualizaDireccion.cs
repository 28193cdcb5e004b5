/*
 * Updates one address of a client from JSON Patch operations. The client is checked first by group
 * code and number. Only an Ok result reaches the repository. A data-format result raises
 * NoExisteException, and any other result raises NotSupportedException. The address type arrives
 * as an interface enum and is converted before it is handed on.
 */
#region Referencias

using System;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Modelos;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Utilidades;
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeClientes;

#endregion

namespace Dalrazo.Api.Salesforce.CasosDeUso.Clientes
{
    [CasoDeUso(typeof(IClientesActualizaDireccion), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class ClientesActualizaDireccion : CasoDeUso, IClientesActualizaDireccion
    {
        #region Variables
        private readonly IRepositorioDeClientes repositorio;
        #endregion

        #region Constructores

        public ClientesActualizaDireccion(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes repositorio) : base(p_unidadDeTrabajo)
        {
            this.repositorio = repositorio;

        }
        #endregion

        #region Metodos

        /// <summary>
        /// p_tipo chooses which of the client's addresses is patched; the code checks only that the
        /// client exists, not that an address of that type exists.
        /// </summary>
        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, IClientesActualizaDireccion.ClientesActualizaDirecciontipoParametro p_tipo, JsonPatchOperacion[] p_peticion)
        {
            this.Ejecuta(() =>
            {
                var cliente = this.repositorio.VerificaCliente(p_empgrupo_cod, p_ggclipr_cod);
                switch (cliente)
                {
                    case VerificacionDatos.Ok:
                        break;
                    case VerificacionDatos.ErrorFormatodatos:
                        // The exception carries no message, so callers cannot tell from it that
                        // the client was the missing item.
                        throw new NoExisteException();
                    case VerificacionDatos.ErrorBaseDatos:
                    default:
                        throw new NotSupportedException();
                }
                // ValorEnum from Dalrazo.Utilidades turns p_tipo into the value that the
                // repository's ActualizaDireccion takes; the patch array goes through as given.
                this.repositorio.ActualizaDireccion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_tipo.ValorEnum(), p_peticion);
            });
        }
        #endregion
    }
}
