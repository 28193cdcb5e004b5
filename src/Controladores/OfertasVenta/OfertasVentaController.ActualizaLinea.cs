/*
 * Handles PATCH on a single line of a chapter in a sales offer revision. The public action rejects
 * an invalid model state with 400. The private helper then passes the company keys, offer,
 * revision, chapter, line number and JSON Patch operation array unchanged to the injected
 * IOfertasVentaActualizaLinea and answers 204. The route template is identical to the one for
 * deleting a line, so only the HTTP verb tells the two apart. CreaLinea builds its Location header
 * from this route's name.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Controladores.OfertasVenta
{
	public partial class OfertasVentaController
	{
		/// <summary>
		/// Actualiza uno a uno los campos de la línea con entidad solicitada de una oferta de venta (es atómico, toda la llamada o falla o es correcto por completo).
		/// </summary>
		[Authorize]
		[Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos/{capitulo}/lineas/{n_lin}", Name = "ofertasVentaActualizaLinea")]
		[HttpPatch()]
		[Consumes("application/json")]
		[ProducesResponseType(StatusCodes.Status204NoContent)]
		[ValidacionDeModelo()]
		public IActionResult AccionOfertasVentaActualizaLinea(
			[FromServices] IOfertasVentaActualizaLinea p_casoDeUso,
			[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
			[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
			[FromRoute(Name = "ggofetip_cod")][Required] string p_ggofetip_cod,
			[FromRoute(Name = "n_ofe")][Required] int p_n_ofe,
			[FromRoute(Name = "n_revision")][Required] int p_n_revision,
			[FromRoute(Name = "capitulo")][Required] int p_capitulo,
			[FromRoute(Name = "n_lin")][Required] int p_n_lin,
			[FromBody][Required] JsonPatchOperacion[] p_peticion
		)
		{
			if (! ModelState.IsValid) return BadRequest(ModelState);
			return OfertasVentaActualizaLinea(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggofetip_cod: p_ggofetip_cod, p_n_ofe: p_n_ofe, p_n_revision: p_n_revision, p_capitulo: p_capitulo, p_n_lin: p_n_lin, p_peticion: p_peticion, p_casoDeUso: p_casoDeUso);
		}

		private IActionResult OfertasVentaActualizaLinea(
			string p_empgrupo_cod,
			string p_emp_cod,
			string p_ggofetip_cod,
			int p_n_ofe,
			int p_n_revision,
			int p_capitulo,
			int p_n_lin,
			JsonPatchOperacion[] p_peticion,
			IOfertasVentaActualizaLinea p_casoDeUso
		)
		{
			// The operations array is forwarded as received, and 204 is returned only after
			// Ejecuta completes; any exception it throws propagates out uncaught.
			p_casoDeUso.Ejecuta(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggofetip_cod: p_ggofetip_cod, p_n_ofe: p_n_ofe, p_n_revision: p_n_revision, p_capitulo: p_capitulo, p_n_lin: p_n_lin, p_peticion: p_peticion);
			return NoContent();
		}
	}
}
