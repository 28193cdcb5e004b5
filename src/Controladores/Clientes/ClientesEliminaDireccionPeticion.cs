/*
 * Maps the address type given to the client address deletion call onto the use case's own enum,
 * then calls the use case with it. The JsonConverter attribute controls how the four names are
 * read from and written to JSON. The mapping copies each member by name, and the extension method
 * lets a controller pass the API enum straight to IClientesEliminaDireccion.
 */
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.Json;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;

namespace Dalrazo.Api.Salesforce.Controladores.Clientes
{
  /// <summary>
  /// Tipo de dirección que se quiere eliminar, «Env» = envío, «Fac» = facturación, «Pag» = pago, «Cor» = correspondencia.
  /// </summary>
  [JsonConverter(typeof(JsonConvertidorEnumDescriptivo<ClientesEliminaDirecciontipoParametro>))]
  public enum ClientesEliminaDirecciontipoParametro
  {
    Env,
    Fac,
    Pag,
    Cor
  }

  public class ClientesEliminaDirecciontipoParametroExtensiones
  {
    /// <summary>
    /// Each API member maps to the member of the interface enum with the same name. A value outside
    /// the four, such as an integer 7 cast to the enum, hits the discard arm and throws
    /// ParametrosIncorrectosException.
    /// </summary>
    public static IClientesEliminaDireccion.ClientesEliminaDirecciontipoParametro AModeloDeCasoDeUso(ClientesEliminaDirecciontipoParametro p_valor)
      => p_valor switch
         {
           ClientesEliminaDirecciontipoParametro.Env => IClientesEliminaDireccion.ClientesEliminaDirecciontipoParametro.Env,
           ClientesEliminaDirecciontipoParametro.Fac => IClientesEliminaDireccion.ClientesEliminaDirecciontipoParametro.Fac,
           ClientesEliminaDirecciontipoParametro.Pag => IClientesEliminaDireccion.ClientesEliminaDirecciontipoParametro.Pag,
           ClientesEliminaDirecciontipoParametro.Cor => IClientesEliminaDireccion.ClientesEliminaDirecciontipoParametro.Cor,
           _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException(),
         };
  }
  public static class ClientesEliminaDireccionExtensiones
  {
    public static void Ejecuta(this IClientesEliminaDireccion p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ClientesEliminaDirecciontipoParametro p_tipo)
      => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, ClientesEliminaDirecciontipoParametroExtensiones.AModeloDeCasoDeUso(p_tipo));
  }
}
