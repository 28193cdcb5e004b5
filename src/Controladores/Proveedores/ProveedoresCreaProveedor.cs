using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Atributos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores;

namespace Dalrazo.Api.Salesforce.Controladores.Proveedores
{
#pragma warning disable

	/// <summary>
	/// Request body for creating a supplier. Sf_ggclipr and Rsocial_cod are required, and each
	/// MaxLength caps a string's length in characters. A missing int field arrives as 0, while a
	/// missing int? or DateTime? field arrives as null.
	/// </summary>
	[DataContract(Name = "ProveedoresCreaProveedor")]
	public class ProveedoresCreaProveedor
	{
		/// <summary>
		/// Prefijo para los códigos de proveedor (código textual).
		/// </summary>
		[Required]
		public string Sf_ggclipr { get; set; }

		/// <summary>
		/// Nombre del proveedor.
		/// </summary>
		[MaxLength(40)]
		public string Ggclipr_nom { get; set; }

		/// <summary>
		/// Nombre fiscal.
		/// </summary>
		[Required]
		[MaxLength(20)]
		public string Rsocial_cod { get; set; }

		/// <summary>
		/// Página web.
		/// </summary>
		[MaxLength(40)]
		public string Web { get; set; }

		/// <summary>
		/// Son portes debidos si/no.
		/// </summary>
		[MaxLength(1)]
		public string Portes_pd { get; set; }

		/// <summary>
		/// Valorarlo si está facturado o no.
		/// </summary>
		[MaxLength(1)]
		public string Albval_sn { get; set; }

		/// <summary>
		/// En el documento muestra detalle de IVA.
		/// </summary>
		[MaxLength(1)]
		public string Detaliva_sn { get; set; }

		/// <summary>
		/// Tipo de facturación de albaranes.
		/// </summary>
		public int Tipfactalb { get; set; }

		/// <summary>
		/// Nivel de factura del proveedor.
		/// </summary>
		public int Gvfacnivel_cod { get; set; }

		/// <summary>
		/// Número de copias de factura a imprimir (si lo requiere).
		/// </summary>
		public int? N_copfactu { get; set; }

		/// <summary>
		/// Número de copias de factura de cliente.
		/// </summary>
		public int? N_copfaccli { get; set; }

		/// <summary>
		/// Fecha de alta del proveedor.
		/// </summary>
		public DateTime? F_alta { get; set; }

		/// <summary>
		/// Fecha de baja del proveedor.
		/// </summary>
		public DateTime? F_baja { get; set; }

		/// <summary>
		/// Código políglota.
		/// </summary>
		[MaxLength(15)]
		public string Ncodprove { get; set; }

		/// <summary>
		/// Forma de envío habitual con este proveedor.
		/// </summary>
		[MaxLength(4)]
		public string Ggmenvio_cod { get; set; }

		/// <summary>
		/// Vehículo asociado con este proveedor y para expediciones de este proveedor.
		/// </summary>
		[MaxLength(10)]
		public string Ggvehiculo_cod { get; set; }

		/// <summary>
		/// Moneda del proveedor para todas las operaciones.
		/// </summary>
		[MaxLength(4)]
		public string Monedas_cod { get; set; }

		/// <summary>
		/// Clasificación del proveedor.
		/// </summary>
		[MaxLength(4)]
		public string Ggestado_cod { get; set; }

		/// <summary>
		/// Centro origen desde el que solemos comprarle.
		/// </summary>
		public int? Central_cod { get; set; }

		/// <summary>
		/// Tarifa por defecto, para movimientos autogenerados.
		/// </summary>
		[MaxLength(4)]
		public string Gatariftip_def { get; set; }

		/// <summary>
		/// Idioma en que se generan los documentos.
		/// </summary>
		[MaxLength(4)]
		public string Idiomas_cod { get; set; }

		/// <summary>
		/// Agente por defecto en documentos.
		/// </summary>
		public int? Gvagente_cod { get; set; }

		/// <summary>
		/// Automatismos en RAS.
		/// </summary>
		public int Ggclipr_fac { get; set; }

		/// <summary>
		/// Tipo de la unidad de aprovisionamiento.
		/// </summary>
		[MaxLength(4)]
		public string Gaunitip_pr { get; set; }

		/// <summary>
		/// Tipo de facturación.
		/// </summary>
		[MaxLength(6)]
		public string Factutipo_cod { get; set; }

		/// <summary>
		/// Se facturan los albaranes de este tipo de fecha.
		/// </summary>
		[MaxLength(8)]
		public string Ggalbtip_cod { get; set; }

		/// <summary>
		/// Grupo de facturación en facturas ventas.
		/// </summary>
		[MaxLength(10)]
		public string Ggfacagrup_cod { get; set; }

		/// <summary>
		/// Firma en el modo de empresa o de usuario.
		/// </summary>
		[MaxLength(1)]
		public string Modo_firma_fact { get; set; }

		/// <summary>
		/// Entdesc.
		/// </summary>
		[MaxLength(40)]
		public string Rsocial_nom { get; set; }

		/// <summary>
		/// Optional because it has no Required attribute. Keys and values are passed to the use
		/// case unchanged, so their meaning is set there.
		/// </summary>
		public IDictionary<string, string> Ggcliclasi { get; set; }

		/// <summary>
		/// Problemas de crédito en compras.
		/// </summary>
		public IDictionary<string, string> Ggcliprobs { get; set; }
	}


	/// <summary>
	/// Adapts the HTTP request model to the use case signature.
	/// </summary>
	public static class ProveedoresCreaExtensiones
	{
		/// <summary>
		/// Every field is read from p_peticion, so a null request fails on the first property
		/// access, before the use case runs.
		/// </summary>
		public static IProveedoresCrea.Proveedor Ejecuta(this IProveedoresCrea p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, ProveedoresCreaProveedor p_peticion)
		{
			// Named arguments keep the many same-typed string parameters matched by name, so
			// reordering the interface parameters cannot silently swap two codes.
			return p_casoDeUso.Ejecuta(p_empgrupo_cod: p_empgrupo_cod, p_emp_cod: p_emp_cod, p_sf_ggclipr: p_peticion.Sf_ggclipr, p_ggclipr_nom: p_peticion.Ggclipr_nom, p_rsocial_cod: p_peticion.Rsocial_cod, p_web: p_peticion.Web, p_portes_pd: p_peticion.Portes_pd, p_albval_sn: p_peticion.Albval_sn, p_detaliva_sn: p_peticion.Detaliva_sn, p_tipfactalb: p_peticion.Tipfactalb, p_gvfacnivel_cod: p_peticion.Gvfacnivel_cod, p_n_copfactu: p_peticion.N_copfactu, p_n_copfaccli: p_peticion.N_copfaccli, p_f_alta: p_peticion.F_alta, p_f_baja: p_peticion.F_baja, p_ncodprove: p_peticion.Ncodprove, p_ggmenvio_cod: p_peticion.Ggmenvio_cod, p_ggvehiculo_cod: p_peticion.Ggvehiculo_cod, p_monedas_cod: p_peticion.Monedas_cod, p_ggestado_cod: p_peticion.Ggestado_cod, p_central_cod: p_peticion.Central_cod, p_gatariftip_def: p_peticion.Gatariftip_def, p_idiomas_cod: p_peticion.Idiomas_cod, p_gvagente_cod: p_peticion.Gvagente_cod, p_ggclipr_fac: p_peticion.Ggclipr_fac, p_gaunitip_pr: p_peticion.Gaunitip_pr, p_factutipo_cod: p_peticion.Factutipo_cod, p_ggalbtip_cod: p_peticion.Ggalbtip_cod, p_ggfacagrup_cod: p_peticion.Ggfacagrup_cod, p_modo_firma_fact: p_peticion.Modo_firma_fact, p_rsocial_nom: p_peticion.Rsocial_nom, p_ggcliclasi: p_peticion.Ggcliclasi, p_ggcliprobs: p_peticion.Ggcliprobs);
		}
	}

	/// <summary>
	/// Response body after a supplier is created. It carries only the new supplier code.
	/// </summary>
	[DataContract(Name = "ProveedoresCreaRespuestaCreadoProveedor")]
	public class ProveedoresCreaRespuestaCreadoProveedor
	{
		/// <summary>
		/// Init-only, so the code is fixed once the object is built.
		/// </summary>
		public int Ggclipr_cod { get; init; }


		public ProveedoresCreaRespuestaCreadoProveedor(int p_ggclipr_cod)
		{
			Ggclipr_cod = p_ggclipr_cod;
		}
		
		/// <summary>
		/// Maps a null use case result to a null response, so callers must handle null.
		/// </summary>
		public static ProveedoresCreaRespuestaCreadoProveedor DeModeloDeCasoDeUso(IProveedoresCrea.Proveedor p_valor)
		{
			// Copies only Ggclipr_cod; any other data on the use case model is dropped.
			return ((p_valor == null) ? null : new ProveedoresCreaRespuestaCreadoProveedor(p_ggclipr_cod: p_valor.Ggclipr_cod));
		}
	}
}
