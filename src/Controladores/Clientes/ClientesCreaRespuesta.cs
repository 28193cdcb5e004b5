/*
 * Response body returned after creating a client, holding only the new client number.
 * DeModeloDeCasoDeUso copies that number from the use-case model and turns a null model into a
 * null response.
 */
using System.Runtime.Serialization;

using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;

namespace Dalrazo.Api.Salesforce.Controladores.Clientes
{
  [DataContract(Name = "ClientesCreaRespuestaCreadoCliente")]
  public class ClientesCreaRespuestaCreadoCliente
  {
    public int Ggclipr_cod { get; init; }

    public ClientesCreaRespuestaCreadoCliente(int p_ggclipr_cod)
      => Ggclipr_cod = p_ggclipr_cod;

    public static ClientesCreaRespuestaCreadoCliente DeModeloDeCasoDeUso(IClientesCrea.Cliente p_valor)
      => (p_valor is null) ? null : new(p_valor.Ggclipr_cod);
  }
}
