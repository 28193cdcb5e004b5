/*
 * Updates an existing client from an array of JSON Patch operations, after checking the client by
 * group code and client number. The check result gates the update: an Ok result lets the
 * repository update run, a data-format result becomes a NoExisteException and any other result
 * becomes a NotSupportedException. All of the work runs inside the lambda passed to the inherited
 * Ejecuta.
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
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeClientes;

#endregion

namespace Dalrazo.Api.Salesforce.CasosDeUso.Clientes
{
    /// <summary>
    /// Links the class to the interface it implements and a scoped lifetime from
    /// Microsoft.Extensions.DependencyInjection.
    /// </summary>
    [CasoDeUso(typeof(IClientesActualiza), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]

    public class ClientesActualiza : CasoDeUso, IClientesActualiza
    {
        #region Variables
        private readonly IRepositorioDeClientes repositorio;
        #endregion

        #region Constructores

        public ClientesActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes p_repositorio) : base(p_unidadDeTrabajo)
        {
            this.repositorio = p_repositorio;
        }
        #endregion

        #region Metodos
        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, JsonPatchOperacion[] p_peticion)
        {
            this.Ejecuta(() =>
            {                
                // The check uses only the group code and the client number; p_emp_cod plays no
                // part in it and reaches only the update.
                var cliente = this.repositorio.VerificaCliente(p_empgrupo_cod, p_ggclipr_cod);
                switch (cliente)
                {
                    case VerificacionDatos.Ok:
                        break;
                    case VerificacionDatos.ErrorFormatodatos:
                        throw new NoExisteException();
                    case VerificacionDatos.ErrorBaseDatos:
                    default:
                        // ErrorBaseDatos shares this label with default, so any result that is not
                        // Ok or ErrorFormatodatos ends here.
                        throw new NotSupportedException();
                }
                // Runs only after an Ok check. The patch array is handed straight to the
                // repository, which decides how each operation is applied.
                this.repositorio.ActualizaCliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_peticion);
            });
        }
        #endregion
    }
}
