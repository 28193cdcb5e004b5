using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.Json;
using Dalrazo.Api.Atributos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Controladores.OfertasVenta
{
#pragma warning disable

	[ApiController()]
	[ExtensionOpenApi("x-apigen-titulo", "Ofertas de venta")]
	public partial class OfertasVentaController : ControllerBase
	{
	}
}
