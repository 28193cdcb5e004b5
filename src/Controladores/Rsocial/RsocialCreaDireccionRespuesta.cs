using System.Runtime.Serialization;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Rsocial;

namespace Dalrazo.Api.Salesforce.Controladores.Rsocial
{
    /// <summary>
    /// <para>Respuesta de creación de dirección</para>
    /// </summary>
    [DataContract(Name = "RsocialCreaDireccionRespuestaCreadoDireccion")]
    public class RsocialCreaDireccionRespuestaCreadoDireccion
    {
        /// <summary>
        /// <para>Código de la dirección</para>
        /// </summary>
        public string Rsocdir_cod { get; init; }

        /// <summary>
        /// <para>Constructor desde valores</para>
        /// </summary>
        public RsocialCreaDireccionRespuestaCreadoDireccion(string p_rsocdir_cod)
        {
            Rsocdir_cod = p_rsocdir_cod;
        }

        /// <summary>
        /// <para>Convierte el modelo del caso de uso en una instancia del modelo de respuesta</para>
        /// </summary>
        public static RsocialCreaDireccionRespuestaCreadoDireccion? DeModeloDeCasoDeUso(IRsocialCreaDireccion.Direccion p_valor)
        {
            // A null use case result maps to a null response instead of throwing, so callers must
            // handle the missing value.
            if (p_valor is null)
                return null;

            return new RsocialCreaDireccionRespuestaCreadoDireccion(p_valor.Rsocdir_cod);
        }
    }

    /// <summary>
    /// <para>Extensiones del MCU para el método de acción Rsocial</para>
    /// </summary>
    public static class Extensiones
    {
        /// <summary>
        /// <para>Convierte el modelo del caso de uso en una instancia del modelo de respuesta</para>
        /// </summary>
        public static RsocialCreaDireccionRespuestaCreadoDireccion? ModeloDeRespuesta(this IRsocialCreaDireccion.Direccion p_valor)
        {
            // Calling this on a null receiver is allowed, since extension methods run on null and
            // the check above then returns null.
            return RsocialCreaDireccionRespuestaCreadoDireccion.DeModeloDeCasoDeUso(p_valor);
        }
    }
}
