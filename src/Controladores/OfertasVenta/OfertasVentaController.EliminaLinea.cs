/*
 * Handles DELETE of one line of a chapter in a sales offer revision, with no request body. The
 * public action rejects an invalid model state with 400. The helper then passes the seven route
 * keys to IOfertasVentaEliminaLinea and returns 204 with no body. The template matches the line
 * PATCH route, so the verb alone selects this action.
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
		/// Elimina la linea con entidad del artículo indicado de la revisión solicitada para esta oferta.
		/// </summary>
		[Authorize]
		[Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos/{capitulo}/lineas/{n_lin}", Name = "ofertasVentaEliminaLinea")]
		[HttpDelete()]
		[ProducesResponseType(StatusCodes.Status204NoContent)]
		[ValidacionDeModelo()]
		public IActionResult AccionOfertasVentaEliminaLinea(
			[FromServices] IOfertasVentaEliminaLinea p_casoDeUso,
			[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
			[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
			[FromRoute(Name = "ggofetip_cod")][Required] string p_ggofetip_cod,
			[FromRoute(Name = "n_ofe")][Required] int p_n_ofe,
			[FromRoute(Name = "n_revision")][Required] int p_n_revision,
			[FromRoute(Name = "capitulo")][Required] int p_capitulo,
			[FromRoute(Name = "n_lin")][Required] int p_n_lin
		)
		{
			// Route values that fail to bind as integers, e.g. an n_lin of abc, produce 400 with
			// the model-state errors.
			if (! ModelState.IsValid) return BadRequest(ModelState);
			return OfertasVentaEliminaLinea(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggofetip_cod: p_ggofetip_cod, p_n_ofe: p_n_ofe, p_n_revision: p_n_revision, p_capitulo: p_capitulo, p_n_lin: p_n_lin, p_casoDeUso: p_casoDeUso);
		}

		private IActionResult OfertasVentaEliminaLinea(
			string p_empgrupo_cod,
			string p_emp_cod,
			string p_ggofetip_cod,
			int p_n_ofe,
			int p_n_revision,
			int p_capitulo,
			int p_n_lin,
			IOfertasVentaEliminaLinea p_casoDeUso
		)
		{
			// Ejecuta returns nothing, so success is signalled only by reaching NoContent; any
			// exception it throws propagates out of the action uncaught.
			p_casoDeUso.Ejecuta(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggofetip_cod: p_ggofetip_cod, p_n_ofe: p_n_ofe, p_n_revision: p_n_revision, p_capitulo: p_capitulo, p_n_lin: p_n_lin);
			return NoContent();
		}
	}
}
