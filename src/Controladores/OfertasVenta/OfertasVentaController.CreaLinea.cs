/*
 * Handles POST to add a line to a chapter of a sales offer revision. After the model-state check,
 * the helper calls IOfertasVentaCreaLinea with the route keys and the line body and converts the
 * result into the response model. It returns 201 carrying that model plus a Location header that
 * points at the new line.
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
		/// Da de alta una línea con entidad a la oferta de venta especificada.
		/// </summary>
		[Authorize]
		[Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/capitulos/{capitulo}/lineas", Name = "ofertasVentaCreaLinea")]
		[HttpPost()]
		[Consumes("application/json")]
		[Produces("application/json")]
		[ProducesResponseType(StatusCodes.Status201Created, Type = typeof(OfertasVentaCreaLineaRespuestaCreadoLinea))]
		[ValidacionDeModelo()]
		public IActionResult AccionOfertasVentaCreaLinea(
			[FromServices] IOfertasVentaCreaLinea p_casoDeUso,
			[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
			[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
			[FromRoute(Name = "ggofetip_cod")][Required] string p_ggofetip_cod,
			[FromRoute(Name = "n_ofe")][Required] int p_n_ofe,
			[FromRoute(Name = "n_revision")][Required] int p_n_revision,
			[FromRoute(Name = "capitulo")][Required] int p_capitulo,
			[FromBody][Required] OfertasVentaCreaLineaLinea p_peticion
		)
		{
			// Any binding or validation failure, such as a non-numeric capitulo, returns 400 with
			// the model-state errors before the use case runs.
			if (! ModelState.IsValid) return BadRequest(ModelState);
			return OfertasVentaCreaLinea(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggofetip_cod: p_ggofetip_cod, p_n_ofe: p_n_ofe, p_n_revision: p_n_revision, p_capitulo: p_capitulo, p_peticion: p_peticion, p_casoDeUso: p_casoDeUso);
		}

		private IActionResult OfertasVentaCreaLinea(
			string p_empgrupo_cod,
			string p_emp_cod,
			string p_ggofetip_cod,
			int p_n_ofe,
			int p_n_revision,
			int p_capitulo,
			OfertasVentaCreaLineaLinea p_peticion,
			IOfertasVentaCreaLinea p_casoDeUso
		)
		{
			var respuesta = p_casoDeUso.Ejecuta(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggofetip_cod: p_ggofetip_cod, p_n_ofe: p_n_ofe, p_n_revision: p_n_revision, p_capitulo: p_capitulo, p_peticion: p_peticion).ModeloDeRespuesta();
			// Only the line number comes from the response, and every other route value is the
			// request's own. So a POST to .../capitulos/3/lineas that returns N_lin 7 gives a
			// Location of .../capitulos/3/lineas/7 on the line PATCH route. A misnamed property
			// would leave its placeholder unfilled.
			return CreatedAtRoute("ofertasVentaActualizaLinea", new { empgrupo_cod = p_empgrupo_cod, emp_cod = p_emp_cod, ggofetip_cod = p_ggofetip_cod, n_ofe = p_n_ofe, n_revision = p_n_revision, capitulo = p_capitulo, n_lin = respuesta.N_lin }, respuesta);
		}
	}
}
