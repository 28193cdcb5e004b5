/*
 * Deletes one line of a sales offer. The line is identified by group, company, offer type, offer
 * number, revision, chapter and line number. Nothing is checked first, so existence and permission
 * are left to the repository.
 */
#region Referencias

using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Modelos;
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeValidaciones;
#endregion

namespace Dalrazo.Api.Salesforce.CasosDeUso.OfertasVenta
{
    [CasoDeUso(typeof(IOfertasVentaEliminaLinea), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class OfertasVentaEliminaLinea : CasoDeUso, IOfertasVentaEliminaLinea
    {
        private readonly IRepositorioDeOfertasVenta repositorio;

        public OfertasVentaEliminaLinea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta repositorio) : base(p_unidadDeTrabajo)
        {
            this.repositorio = repositorio;
        }

        /// <summary>
        /// Expression-bodied, so the whole method is the single Ejecuta call with the deletion
        /// inside its lambda.
        /// </summary>
        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin) =>
            this.Ejecuta(() =>
            {
                // All seven key values are passed in the same order as the method parameters.
                this.repositorio.BorraLineaOferta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_n_lin);
            });
    }

}
