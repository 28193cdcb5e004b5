using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Salesforce.Controladores.Clientes
{
    [DataContract(Name = "ClientesCreaDireccionRespuestaCreadoDireccion")]
    public class ClientesCreaDireccionRespuestaCreadoDireccion
    {
        public string Rsocdir_cod { get; init; }

        public ClientesCreaDireccionRespuestaCreadoDireccion(string p_rsocdir_cod)
        {
            Rsocdir_cod = p_rsocdir_cod;
        }

        public static ClientesCreaDireccionRespuestaCreadoDireccion DeModeloDeCasoDeUso(IClientesCreaDireccion.Direccion p_valor)
        {
            // A null use case model yields null rather than a response with a null code, so
            // callers must handle null.
            return p_valor == null ? null : new(p_valor.Rsocdir_cod);
        }
    }

    /// <summary>
    /// Both ModeloDeRespuesta overloads share one name; the receiver's static type decides which
    /// one is called.
    /// </summary>
    public static class Extensiones
    {
        public static ClientesCreaDireccionRespuestaCreadoDireccion ModeloDeRespuesta(this IClientesCreaDireccion.Direccion p_valor)
        {
            return ClientesCreaDireccionRespuestaCreadoDireccion.DeModeloDeCasoDeUso(p_valor);
        }

        /// <summary>
        /// Devuelve el modelo respuesta serializable a partir de un modelo del caso caso de uso Clientes Crea Cliente.
        /// </summary>
        /// <param name="p_valor"> Modelo del caso de uso Clientes Crea Cliente. </param>
        /// <returns> El modelo respuesta serializable del caso de uso Clientes Crea Cliente. </returns>
        public static ClientesCreaRespuestaCreadoCliente ModeloDeRespuesta(this IClientesCrea.Cliente p_valor)
        {
            return ClientesCreaRespuestaCreadoCliente.DeModeloDeCasoDeUso(p_valor);
        }
    }
}
