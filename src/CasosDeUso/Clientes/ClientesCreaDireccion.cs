/*
 * Creates an address for an existing client and returns it wrapped in
 * IClientesCreaDireccion.Direccion. The client is checked by group code and number first. A
 * data-format result raises NoExisteException, and any other non-Ok result raises
 * NotSupportedException. After an Ok check, the address type is converted with ValorEnum and the
 * repository creates the address. The value it returns becomes the result.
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
    [CasoDeUso(typeof(IClientesCreaDireccion), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class ClientesCreaDireccion : CasoDeUso, IClientesCreaDireccion
    {
        #region Variables
        private readonly IRepositorioDeClientes repositorio;
        #endregion

        #region Constructores

        public ClientesCreaDireccion(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes repositorio) : base(p_unidadDeTrabajo)
        {
            this.repositorio = repositorio;

        }
        #endregion

        #region Metodos
        
        /// <summary>
        /// Implemented explicitly, so this method can be called only through an
        /// IClientesCreaDireccion reference and not on a ClientesCreaDireccion variable.
        /// </summary>
        IClientesCreaDireccion.Direccion IClientesCreaDireccion.Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, IClientesCreaDireccion.TipoDireccion p_tipo, string p_rscodir_nom, string p_dir, string p_cod_postal, string p_iso_cod, string p_provi_cod, string p_poblac_cod, string p_poblac_nom, string p_telefonos, string p_telefax, string p_e_mail, string p_ggmenvio_cod)
        {
            // Uses the Ejecuta overload that returns the lambda's value, here whatever
            // CreaDireccion produces.
            var direccion = this.Ejecuta(() =>
            {
                // The client check is the only validation; postal code, country, province and town
                // codes go to the repository unchecked here.
                var cliente = this.repositorio.VerificaCliente(p_empgrupo_cod, p_ggclipr_cod);
                switch (cliente)
                {
                    case VerificacionDatos.Ok:
                        break;
                    case VerificacionDatos.ErrorFormatodatos:
                        throw new NoExisteException();
                    case VerificacionDatos.ErrorBaseDatos:
                    default:
                        throw new NotSupportedException();
                }
                // p_tipo goes through ValorEnum first, as in the address update, so the repository
                // gets the converted value and not the interface enum.
                return this.repositorio.CreaDireccion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_tipo.ValorEnum(), p_rscodir_nom, p_dir, p_cod_postal, p_iso_cod, p_provi_cod, p_poblac_cod, p_poblac_nom, p_telefonos, p_telefax, p_e_mail, p_ggmenvio_cod);
            });
            // Wraps the repository result so that callers see only the interface type.
            return new IClientesCreaDireccion.Direccion(direccion);
        }
        #endregion
    }
}
