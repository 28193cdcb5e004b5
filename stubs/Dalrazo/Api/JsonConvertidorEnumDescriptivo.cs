// Sustituto de la librería Dalrazo.Api del fabricante: solo los miembros que usa el módulo.
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Dalrazo.Utilidades;

namespace Dalrazo.Api.Abstracciones.Json
{
    /// <summary>
    /// Escribe el valor descriptivo del miembro y lee ese valor o su nombre, sin distinguir mayúsculas.
    /// </summary>
    public class JsonConvertidorEnumDescriptivo<T> : JsonConverter<T> where T : struct, Enum
    {
        public override T Read(ref Utf8JsonReader p_lector, Type p_tipo, JsonSerializerOptions p_opciones)
            => Enumeradores.DeValorEnum(p_lector.GetString(), out T l_miembro) ? l_miembro : throw new JsonException();

        public override void Write(Utf8JsonWriter p_escritor, T p_valor, JsonSerializerOptions p_opciones)
            => p_escritor.WriteStringValue(p_valor.ValorEnum());
    }
}
