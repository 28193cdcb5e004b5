/*
 * Handles PATCH requests that change one address of a sales offer revision, the address being
 * picked by the tipo route segment. The public action checks model state. The private helper then
 * hands the route values and the array of JSON Patch operations to the injected
 * IOfertasVentaActualizaDireccion, and the extension class converts the controller's tipo enum
 * into the use case's own enum on the way. The response is 204 with no body once the use case
 * returns. Nothing here catches its exceptions, so a failure leaves the action instead of yielding
 * 204.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.Json;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Controladores.OfertasVenta
{
	public partial class OfertasVentaController
	{
		/// <summary>
		/// Actualiza la dirección de una oferta de venta concreta (Facturación o Envío).
		/// </summary>
		[Authorize]
		[Route("/ofertas-venta/{empgrupo_cod}/{emp_cod}/{ggofetip_cod}/{n_ofe}/revisiones/{n_revision}/direcciones/{tipo}", Name = "ofertasVentaActualizaDireccion")]
		[HttpPatch()]
		[Consumes("application/json")]
		[ProducesResponseType(StatusCodes.Status204NoContent)]
		[ValidacionDeModelo()]
		public IActionResult AccionOfertasVentaActualizaDireccion(
			[FromServices] IOfertasVentaActualizaDireccion p_casoDeUso,
			[FromRoute(Name = "empgrupo_cod")][Required] string p_empgrupo_cod,
			[FromRoute(Name = "emp_cod")][Required] string p_emp_cod,
			[FromRoute(Name = "ggofetip_cod")][Required] string p_ggofetip_cod,
			[FromRoute(Name = "n_ofe")][Required] int p_n_ofe,
			[FromRoute(Name = "n_revision")][Required] int p_n_revision,
			[FromRoute(Name = "tipo")][Required] OfertasVentaActualizaDirecciontipoParametro p_tipo,
			[FromBody][Required] JsonPatchOperacion[] p_peticion
		)
		{
			// When binding or validation failed, for example a non-numeric n_ofe, a tipo that
			// matches no enum member or a missing body, the 400 response carries the model-state
			// errors and the use case never runs.
			if (! ModelState.IsValid) return BadRequest(ModelState);
			return OfertasVentaActualizaDireccion(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggofetip_cod: p_ggofetip_cod, p_n_ofe: p_n_ofe, p_n_revision: p_n_revision, p_tipo: p_tipo, p_peticion: p_peticion, p_casoDeUso: p_casoDeUso);
		}

		private IActionResult OfertasVentaActualizaDireccion(
			string p_empgrupo_cod,
			string p_emp_cod,
			string p_ggofetip_cod,
			int p_n_ofe,
			int p_n_revision,
			OfertasVentaActualizaDirecciontipoParametro p_tipo,
			JsonPatchOperacion[] p_peticion,
			IOfertasVentaActualizaDireccion p_casoDeUso
		)
		{
			// The call goes through the static class so that the overload taking the controller
			// enum runs; it converts p_tipo and forwards every other argument unchanged.
			OfertasVentaActualizaDireccionExtensiones.Ejecuta(p_casoDeUso, p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggofetip_cod: p_ggofetip_cod, p_n_ofe: p_n_ofe, p_n_revision: p_n_revision, p_tipo: p_tipo, p_peticion: p_peticion);
			return NoContent();
		}
	}


	/// <summary>
	/// Tipo de dirección que se quiere actualizar, «Fac» = facturación, «Env» = envío.
	/// </summary>
	[JsonConverter(typeof(JsonConvertidorEnumDescriptivo<OfertasVentaActualizaDirecciontipoParametro>))]
	public enum OfertasVentaActualizaDirecciontipoParametro
	{
		Fac,
		Env
	}

	public class OfertasVentaActualizaDirecciontipoParametroExtensiones
	{
		/// <summary>
		/// Members are matched by name rather than by cast, so the two enums need not share numeric
		/// values. Any value outside Fac and Env, such as
		/// (OfertasVentaActualizaDirecciontipoParametro)2, reaches the discard arm and throws
		/// ParametrosIncorrectosException.
		/// </summary>
		public static IOfertasVentaActualizaDireccion.OfertasVentaActualizaDirecciontipoParametro AModeloDeCasoDeUso(OfertasVentaActualizaDirecciontipoParametro p_valor)
		{
			return p_valor switch
			{
				OfertasVentaActualizaDirecciontipoParametro.Fac => IOfertasVentaActualizaDireccion.OfertasVentaActualizaDirecciontipoParametro.Fac,
				OfertasVentaActualizaDirecciontipoParametro.Env => IOfertasVentaActualizaDireccion.OfertasVentaActualizaDirecciontipoParametro.Env,
				_ => throw new ParametrosIncorrectosException()
			};
		}
	}

	public static class OfertasVentaActualizaDireccionExtensiones
	{
		public static void Ejecuta(this IOfertasVentaActualizaDireccion p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, OfertasVentaActualizaDirecciontipoParametro p_tipo, JsonPatchOperacion[] p_peticion)
		{
			p_casoDeUso.Ejecuta(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggofetip_cod: p_ggofetip_cod, p_n_ofe: p_n_ofe, p_n_revision: p_n_revision, p_tipo: OfertasVentaActualizaDirecciontipoParametroExtensiones.AModeloDeCasoDeUso(p_tipo), p_peticion: p_peticion);
		}
	}
}
