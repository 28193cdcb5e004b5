/*
 * Carries the tipo value for deleting a supplier address and hands it to the use case. The
 * extension Ejecuta converts the controller enum into the one nested in
 * IProveedoresEliminaDireccion and forwards group, company and supplier code unchanged.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.Json;
using Dalrazo.Api.Atributos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Salesforce.Controladores.Proveedores
{
	/// <summary>
	/// Tipo de dirección que se quiere eliminar, «Fac» = facturación, «Pag» = pago.
	/// </summary>
	[JsonConverter(typeof(JsonConvertidorEnumDescriptivo<ProveedoresEliminaDirecciontipoParametro>))]
	public enum ProveedoresEliminaDirecciontipoParametro
	{
		Fac,
		Pag
	}

	public class ProveedoresEliminaDirecciontipoParametroExtensiones
	{
		/// <summary>
		/// Members are matched by name, not cast, so the numeric values of the two enums may
		/// differ. Any value other than Fac or Pag, e.g. a cast integer 2, throws
		/// ParametrosIncorrectosException.
		/// </summary>
		public static IProveedoresEliminaDireccion.ProveedoresEliminaDirecciontipoParametro AModeloDeCasoDeUso(ProveedoresEliminaDirecciontipoParametro p_valor)
		{
			return p_valor switch
			{
				ProveedoresEliminaDirecciontipoParametro.Fac => IProveedoresEliminaDireccion.ProveedoresEliminaDirecciontipoParametro.Fac,
				ProveedoresEliminaDirecciontipoParametro.Pag => IProveedoresEliminaDireccion.ProveedoresEliminaDirecciontipoParametro.Pag,
				_ => throw new ParametrosIncorrectosException()
			};
		}
	}

	public static class ProveedoresEliminaDireccionExtensiones
	{
		public static void Ejecuta(this IProveedoresEliminaDireccion p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ProveedoresEliminaDirecciontipoParametro p_tipo)
		{
			p_casoDeUso.Ejecuta(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_ggclipr_cod: p_ggclipr_cod, p_tipo: ProveedoresEliminaDirecciontipoParametroExtensiones.AModeloDeCasoDeUso(p_tipo));
		}
	}
}
