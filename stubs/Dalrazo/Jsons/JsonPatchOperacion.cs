// Sustituto de la librería Dalrazo.Jsons del fabricante: solo los miembros que usa el módulo.
namespace Dalrazo.Jsons.Modelos
{
    /// <summary>
    /// Una operación JSON Patch (RFC 6902).
    /// </summary>
    public class JsonPatchOperacion
    {
        public string Op { get; set; }

        public string Path { get; set; }

        public object Value { get; set; }

        public string From { get; set; }
    }
}
