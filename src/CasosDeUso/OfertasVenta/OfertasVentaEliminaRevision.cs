/*
 * Deletes one revision of a sales offer after two checks in a fixed order. First the company must
 * exist in its group. Then the repository must confirm the given revision and return
 * PermitirEliminar for the delete request. Only that value lets the deletion run. A data-format
 * result from either check raises NoExisteException, and any other result raises
 * NotSupportedException. Everything runs inside the lambda passed to the inherited Ejecuta.
 */
#region Referencias

using System;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Modelos;
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeValidaciones;
#endregion

namespace Dalrazo.Api.Salesforce.CasosDeUso.OfertasVenta
{
    [CasoDeUso(typeof(IOfertasVentaEliminaRevision), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class OfertasVentaEliminaRevision : CasoDeUso, IOfertasVentaEliminaRevision
    {
        /// <summary>
        /// Does both the revision check and the deletion.
        /// </summary>
        private readonly IRepositorioDeOfertasVenta repositorioDeOfertasVenta;

        /// <summary>
        /// Used only for the company check that runs first.
        /// </summary>
        private readonly IRepositorioDeValidaciones repositorioDeValidaciones;

        public OfertasVentaEliminaRevision(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorioDeOfertasVenta, IRepositorioDeValidaciones p_repositorioDeValidaciones) : base(p_unidadDeTrabajo)
        {
            this.repositorioDeOfertasVenta = p_repositorioDeOfertasVenta;
            this.repositorioDeValidaciones = p_repositorioDeValidaciones;
        }

        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision)
        {
            this.Ejecuta(() =>
            {                
                // Checked before the offer is looked at, so an unknown company never reaches the
                // offer repository.
                var empresa = this.repositorioDeValidaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                switch (empresa)
                {
                    case VerificacionDatos.Ok:
                        break;
                    case VerificacionDatos.ErrorFormatodatos:
                        throw new NoExisteException();
                    case VerificacionDatos.ErrorBaseDatos:
                    default:
                        throw new NotSupportedException();
                }
                // The Permite.Eliminar flag tells the check which action is wanted. The result
                // uses VerificacionOferta, where success is PermitirEliminar and not Ok.
                var oferta = this.repositorioDeOfertasVenta.VerificaUltimaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Eliminar);
                switch (oferta)
                {
                    case IRepositorioDeOfertasVenta.VerificacionOferta.PermitirEliminar:
                        break;
                    case IRepositorioDeOfertasVenta.VerificacionOferta.ErrorFormatodatos:
                        throw new NoExisteException();
                    // Every VerificacionOferta value other than PermitirEliminar and
                    // ErrorFormatodatos ends here.
                    default:
                        throw new NotSupportedException();
                }
                // Runs only when both checks pass, with the same five key values.
                this.repositorioDeOfertasVenta.BorrarOferta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision);

            });            
        }
    }

}
