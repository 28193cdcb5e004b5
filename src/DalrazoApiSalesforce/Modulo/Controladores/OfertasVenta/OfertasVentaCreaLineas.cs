using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ComponentModelDataAnnotations = System.ComponentModel.DataAnnotations;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;
using ModeloDeRespuesta = Dalrazo.Api.Salesforce.Controladores.OfertasVenta.OfertasVentaCreaLineaRespuestaCreadoLinea;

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
		[ProducesResponseType(201, Type = typeof(ModeloDeRespuesta))]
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
			return Ok(respuesta);
		}
	}


	[DataContract(Name = "OfertasVentaCreaLineaLinea")]
	public class OfertasVentaCreaLineaLinea
	{
		/// <summary>
		/// Código del articulo dentro del tipo de tecnología.
		/// </summary>
		[Required]
		public string Articulo_cod { get; set; }

		/// <summary>
		/// Cantidad del articulo en este tipo de donde tiene que salir la unidad de aprovisionamiento.
		/// </summary>
		public decimal Ggdt_cant { get; set; }

		/// <summary>
		/// Centro del que sale o al que va orientado la compraventa.
		/// </summary>
		[Required]
		public int Central_cod { get; set; }

		/// <summary>
		/// Fecha de entrega comprometida en esta oferta de venta.
		/// </summary>
		[Required]
		public DateTime F_lin { get; set; }

		/// <summary>
		/// Precio neto unitario (una vez aplicados descuentos) del artículo en la tarifa.
		/// </summary>
		public decimal P_ngunit { get; set; }

		/// <summary>
		/// Descuento automático del cliente si lo tiene asignado.
		/// </summary>
		public decimal Dtogral_prc { get; set; }

		/// <summary>
		/// Dirección alternativa de envío.
		/// </summary>
		public OfertasVentaCreaLineaDireccion Direccion { get; set; }

		public IList<OfertasVentaCreaLineaHistorico> Historicos { get; set; }

		/// <summary>
		/// Obser.
		/// </summary>
		public IList<OfertasVentaCreaLineaObservacion> Observaciones { get; set; }
	}


	[DataContract(Name = "OfertasVentaCreaLineaRespuestaCreadoLinea")]
	public class OfertasVentaCreaLineaRespuestaCreadoLinea
	{
		public int N_lin { get; init; }


		public OfertasVentaCreaLineaRespuestaCreadoLinea(int p_n_lin)
		{
			N_lin = p_n_lin;
		}
		
		public static OfertasVentaCreaLineaRespuestaCreadoLinea DeModeloDeCasoDeUso(IOfertasVentaCreaLinea.Linea p_valor)
		{
			return ((p_valor == null) ? null : new OfertasVentaCreaLineaRespuestaCreadoLinea(p_n_lin: p_valor.N_lin));
		}
	}
}
