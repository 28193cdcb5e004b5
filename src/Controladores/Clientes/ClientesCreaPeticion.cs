/*
 * Defines the request body for creating a client and turns it into the positional call that
 * IClientesCrea expects. ClientesCreaCliente carries the fields with DataAnnotations limits, a
 * nested CondicionCliente for the payment condition, and two string dictionaries. The
 * ClientesCreaExtensiones method reads each property in turn and converts the nested condition
 * with AModeloDeCasoDeUso. It then forwards everything, together with the group and company codes
 * taken from outside the body.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;

namespace Dalrazo.Api.Salesforce.Controladores.Clientes
{
  [DataContract(Name = "ClientesCreaCliente")]
  public class ClientesCreaCliente
  {
    /// <summary>
    /// Sf_ggclipr is marked Required but has no length limit, unlike most other strings here.
    /// </summary>
    [Required]
    public string Sf_ggclipr { get; set; }

    [MaxLength(40)]
    public string Ggclipr_nom { get; set; }

    [Required]
    [MaxLength(20)]
    public string Rsocial_cod { get; set; }

    [MaxLength(40)]
    public string Web { get; set; }

    [MaxLength(1)]
    public string Portes_pd { get; set; }

    [MaxLength(1)]
    public string Albval_sn { get; set; }

    [MaxLength(1)]
    public string Detaliva_sn { get; set; }

    /// <summary>
    /// Non-nullable ints such as Tipfactalb, Gvfacnivel_cod and Ggclipr_fac cannot show a missing
    /// value: an absent Tipfactalb reaches the use case as 0, while int? fields such as N_copfactu
    /// stay null.
    /// </summary>
    public int Tipfactalb { get; set; }

    public int Gvfacnivel_cod { get; set; }

    public int? N_copfactu { get; set; }

    public int? N_copfaccli { get; set; }

    public DateTime? F_alta { get; set; }

    public DateTime? F_baja { get; set; }

    [MaxLength(15)]
    public string Ncodprove { get; set; }

    [MaxLength(4)]
    public string Ggmenvio_cod { get; set; }

    [MaxLength(10)]
    public string Ggvehiculo_cod { get; set; }

    [MaxLength(4)]
    public string Monedas_cod { get; set; }

    [MaxLength(4)]
    public string Ggestado_cod { get; set; }

    public int? Central_cod { get; set; }

    [MaxLength(4)]
    public string Gatariftip_def { get; set; }

    [MaxLength(4)]
    public string Idiomas_cod { get; set; }

    public int? Gvagente_cod { get; set; }

    public int Ggclipr_fac { get; set; }

    [MaxLength(4)]
    public string Gaunitip_pr { get; set; }

    [MaxLength(6)]
    public string Factutipo_cod { get; set; }

    [MaxLength(8)]
    public string Ggalbtip_cod { get; set; }

    [MaxLength(10)]
    public string Ggfacagrup_cod { get; set; }

    [MaxLength(1)]
    public string Modo_firma_fact { get; set; }

    [MaxLength(40)]
    public string Rsocial_nom { get; set; }

    /// <summary>
    /// Rsoccondi may be null; the conversion then passes null on instead of building a condition
    /// model.
    /// </summary>
    public ClientesCreaCliente.CondicionCliente Rsoccondi { get; set; }

    public IDictionary<string, string> Ggcliclasi { get; set; }
    public IDictionary<string, string> Ggcliprobs { get; set; }

    [DataContract(Name = "ClientesCreaClienteCondicionCliente")]
    public class CondicionCliente
    {
      [Required]
      [MaxLength(40)]
      public string Descrip { get; set; }

      [Required]
      [MaxLength(6)]
      public string Fpago_cod { get; set; }

      public int? Diapag1 { get; set; }

      public int? Diapag2 { get; set; }

      public int? Diapag3 { get; set; }

      [MaxLength(1)]
      public string Fin_mes_sn { get; set; }

      public int? Diapag4 { get; set; }

      /// <summary>
      /// Null in gives null out. Otherwise the seven values are copied in declaration order into
      /// the use-case record's constructor, with Fin_mes_sn between Diapag3 and Diapag4.
      /// </summary>
      public static IClientesCrea.CondicionCliente AModeloDeCasoDeUso(ClientesCreaCliente.CondicionCliente p_valor)
        => (p_valor is null) ? null : new(p_valor.Descrip, p_valor.Fpago_cod, p_valor.Diapag1, p_valor.Diapag2, p_valor.Diapag3, p_valor.Fin_mes_sn, p_valor.Diapag4);
    }
  }
  public static class ClientesCreaExtensiones
  {
    /// <summary>
    /// The request object must not be null, since every property is read from it directly. The
    /// argument order is positional and must line up with IClientesCrea.Ejecuta, where a swap
    /// between neighbours of the same type would still compile.
    /// </summary>
    public static IClientesCrea.Cliente Ejecuta(this IClientesCrea p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, ClientesCreaCliente p_peticion)
      => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_peticion.Sf_ggclipr, p_peticion.Ggclipr_nom, p_peticion.Rsocial_cod, p_peticion.Web, p_peticion.Portes_pd,
                               p_peticion.Albval_sn, p_peticion.Detaliva_sn, p_peticion.Tipfactalb, p_peticion.Gvfacnivel_cod, p_peticion.N_copfactu, p_peticion.N_copfaccli,
                               p_peticion.F_alta, p_peticion.F_baja, p_peticion.Ncodprove, p_peticion.Ggmenvio_cod, p_peticion.Ggvehiculo_cod, p_peticion.Monedas_cod,
                               p_peticion.Ggestado_cod, p_peticion.Central_cod, p_peticion.Gatariftip_def, p_peticion.Idiomas_cod, p_peticion.Gvagente_cod,
                               p_peticion.Ggclipr_fac, p_peticion.Gaunitip_pr, p_peticion.Factutipo_cod, p_peticion.Ggalbtip_cod, p_peticion.Ggfacagrup_cod,
                               p_peticion.Modo_firma_fact, p_peticion.Rsocial_nom, ClientesCreaCliente.CondicionCliente.AModeloDeCasoDeUso(p_peticion.Rsoccondi),
                               p_peticion.Ggcliclasi, p_peticion.Ggcliprobs);
  }
}
