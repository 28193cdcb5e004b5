/*
 * Defines the address type a client-address update accepts (Soc, Env, Fac, Pag or Cor) and maps it
 * onto the use-case interface's own enum of the same names. The JSON form of the type goes through
 * the descriptive enum converter named in its attribute. The Ejecuta extension for
 * IClientesActualizaDireccion calls AModeloDeCasoDeUso before handing the request to the use case.
 */
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.Json;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Salesforce.Controladores.Clientes
{
    /// <summary>
    /// Tipo de dirección que se quiere actualizar, «Soc» = social, «Env» = envío, «Fac» = facturación, «Pag» = pago, «Cor» = correspondencia.
    /// </summary>
    [JsonConverter(typeof(JsonConvertidorEnumDescriptivo<ClientesActualizaDirecciontipoParametro>))]
    public enum ClientesActualizaDirecciontipoParametro
    {
        Soc,
        Env,
        Fac,
        Pag,
        Cor
    }

    /// <summary>
    /// Extensiones.
    /// </summary>
    public class ClientesActualizaDirecciontipoParametroExtensiones
    {
		// Métodos públicos estáticos

		/// <summary>
		/// A modelo de caso de uso.
		/// </summary>
		public static IClientesActualizaDireccion.ClientesActualizaDirecciontipoParametro AModeloDeCasoDeUso(ClientesActualizaDirecciontipoParametro p_valor)
		{
			// Values are matched by name, not by numeric cast, so reordering members in either
			// enum does not send one address type to another.
			switch (p_valor)
			{
				case ClientesActualizaDirecciontipoParametro.Soc:
					{
						return IClientesActualizaDireccion.ClientesActualizaDirecciontipoParametro.Soc;
					}
				case ClientesActualizaDirecciontipoParametro.Env:
					{
						return IClientesActualizaDireccion.ClientesActualizaDirecciontipoParametro.Env;
					}
				case ClientesActualizaDirecciontipoParametro.Fac:
					{
						return IClientesActualizaDireccion.ClientesActualizaDirecciontipoParametro.Fac;
					}
				case ClientesActualizaDirecciontipoParametro.Pag:
					{
						return IClientesActualizaDireccion.ClientesActualizaDirecciontipoParametro.Pag;
					}
				case ClientesActualizaDirecciontipoParametro.Cor:
					{
						return IClientesActualizaDireccion.ClientesActualizaDirecciontipoParametro.Cor;
					}
				default:
					{
						// A value outside the five members, such as an int 7 cast to the enum,
						// lands here and throws ParametrosIncorrectosException rather than
						// reaching the use case.
						throw new ParametrosIncorrectosException();
					}
			}
		}
	}
}
