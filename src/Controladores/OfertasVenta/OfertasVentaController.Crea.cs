/*
 * Handles POST to create a sales offer under a group and company. The helper runs
 * IOfertasVentaCrea with the request body, turns the result into the response model and answers
 * 201 with that model as the body.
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
		/// Crea una nueva oferta de venta.
		/// </summary>
		[Authorize]
		[Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}", Name = "ofertasVentaCrea")]
		[HttpPost()]
		[Consumes("application/json")]
		[Produces("application/json")]
		[ProducesResponseType(StatusCodes.Status201Created, Type = typeof(OfertasVentaCreaRespuestaCreadoOferta))]
		[ValidacionDeModelo()]
		public IActionResult AccionOfertasVentaCrea(
			[FromServices] IOfertasVentaCrea p_casoDeUso,
			[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
			[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
			[FromBody][Required] OfertasVentaCreaOferta p_peticion
		)
		{
			if (! ModelState.IsValid) return BadRequest(ModelState);
			return OfertasVentaCrea(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_peticion: p_peticion, p_casoDeUso: p_casoDeUso);
		}

		private IActionResult OfertasVentaCrea(
			string p_empgrupo_cod,
			string p_emp_cod,
			OfertasVentaCreaOferta p_peticion,
			IOfertasVentaCrea p_casoDeUso
		)
		{
			var respuesta = p_casoDeUso.Ejecuta(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_peticion: p_peticion).ModeloDeRespuesta();
			// The Location header is generated from the revision PATCH route, taking group and
			// company from the request and offer type, number and revision from the response. For
			// example, G, E, A, 15 and 1 yield /ofertas-venta/G/E/A/15/revisiones/1. The anonymous
			// object's property names must match the route placeholders.
			return CreatedAtRoute("ofertasVentaActualizaRevision", new { empgrupo_cod = p_empgrupo_cod, emp_cod = p_emp_cod, ggofetip_cod = respuesta.Ggofetip_cod, n_ofe = respuesta.N_ofe, n_revision = respuesta.N_revision }, respuesta);
		}
	}
}
