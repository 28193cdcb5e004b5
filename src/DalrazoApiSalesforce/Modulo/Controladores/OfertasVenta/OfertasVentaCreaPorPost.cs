using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ComponentModelDataAnnotations = System.ComponentModel.DataAnnotations;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;
using ModeloDeRespuesta = Dalrazo.Api.Salesforce.Controladores.OfertasVenta.OfertasVentaCreaRespuestaCreadoOferta;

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
		[ProducesResponseType(201, Type = typeof(ModeloDeRespuesta))]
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
			return Ok(respuesta);
		}
	}


	[DataContract(Name = "OfertasVentaCreaOferta")]
	public class OfertasVentaCreaOferta
	{
		/// <summary>
		/// Tipo de solicitud de oferta de venta.
		/// </summary>
		[Required]
		public string Ggofetip_cod { get; set; }

		/// <summary>
		/// Código del cliente.
		/// </summary>
		[Required]
		[MaxLength(20)]
		public string Rsocial_cod { get; set; }

		/// <summary>
		/// Delegación asociada a esta solicitud de oferta.
		/// </summary>
		public int Gdtd { get; set; }

		/// <summary>
		/// Oportunidad de venta asociada a la oferta.
		/// </summary>
		public int? Ovt_id { get; set; }

		/// <summary>
		/// Fecha en la que llega la solicitud de oferta.
		/// </summary>
		public DateTime? F_ofe { get; set; }

		/// <summary>
		/// Fecha límite de respuesta al cliente de esta oferta.
		/// </summary>
		public DateTime? F_limofe { get; set; }

		/// <summary>
		/// Notas de la oferta.
		/// </summary>
		public string Notas_txt { get; set; }

		/// <summary>
		/// Tipo de dirección que se quiere crear, «Envío» o «Facturación».
		/// </summary>
		[Required]
		public OfertasVentaCreaTipodireccionParametro? Tipodireccion { get; set; }

		/// <summary>
		/// Datos de la dirección.
		/// </summary>
		public OfertasVentaCreaDireccion Direccion { get; set; }

		public IList<OfertasVentaCreaHistorico> Historicos { get; set; }

		/// <summary>
		/// Obser.
		/// </summary>
		public IList<OfertasVentaCreaObservacion> Observaciones { get; set; }
	}


	[DataContract(Name = "OfertasVentaCreaRespuestaCreadoOferta")]
	public class OfertasVentaCreaRespuestaCreadoOferta
	{
		public int N_ofe { get; init; }


		public OfertasVentaCreaRespuestaCreadoOferta(int p_n_ofe)
		{
			N_ofe = p_n_ofe;
		}
		
		public static OfertasVentaCreaRespuestaCreadoOferta DeModeloDeCasoDeUso(IOfertasVentaCrea.Oferta p_valor)
		{
			return ((p_valor == null) ? null : new OfertasVentaCreaRespuestaCreadoOferta(p_n_ofe: p_valor.N_ofe));
		}
	}
}
