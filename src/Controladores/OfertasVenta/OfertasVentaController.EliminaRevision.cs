/*
 * Handles DELETE of a sales offer revision identified by group, company, offer type, offer number
 * and revision. After the model-state check, the helper forwards those five keys to
 * IOfertasVentaEliminaRevision and answers 204; no body is read or written. It shares its template
 * with the revision PATCH route and is told apart only by verb.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Salesforce.Controladores.OfertasVenta
{
	public partial class OfertasVentaController
	{
		/// <summary>
		/// Elimina la revición indicada de la oferta especificada.
		/// </summary>
		[Authorize]
		[Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}", Name = "ofertasVentaEliminaRevision")]
		[HttpDelete()]
		[ProducesResponseType(StatusCodes.Status204NoContent)]
		[ValidacionDeModelo()]
		public IActionResult AccionOfertasVentaEliminaRevision(
			[FromServices] IOfertasVentaEliminaRevision p_casoDeUso,
			[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
			[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
			[FromRoute(Name = "ggofetip_cod")][Required] string p_ggofetip_cod,
			[FromRoute(Name = "n_ofe")][Required] int p_n_ofe,
			[FromRoute(Name = "n_revision")][Required] int p_n_revision
		)
		{
			if (! ModelState.IsValid) return BadRequest(ModelState);
			return OfertasVentaEliminaRevision(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggofetip_cod: p_ggofetip_cod, p_n_ofe: p_n_ofe, p_n_revision: p_n_revision, p_casoDeUso: p_casoDeUso);
		}

		private IActionResult OfertasVentaEliminaRevision(
			string p_empgrupo_cod,
			string p_emp_cod,
			string p_ggofetip_cod,
			int p_n_ofe,
			int p_n_revision,
			IOfertasVentaEliminaRevision p_casoDeUso
		)
		{
			// The use case returns no result, so reaching NoContent is the only success path, and
			// any exception propagates uncaught.
			p_casoDeUso.Ejecuta(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggofetip_cod: p_ggofetip_cod, p_n_ofe: p_n_ofe, p_n_revision: p_n_revision);
			return NoContent();
		}
	}
}
