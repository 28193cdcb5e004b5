// Sustituto de la librería Dalrazo.Api del fabricante: solo los miembros que usa el módulo.
using System;

namespace Dalrazo.Api.Atributos
{
    /// <summary>
    /// Extensión de OpenAPI (nombre y valor) del controlador.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class ExtensionOpenApiAttribute : Attribute
    {
        public string Nombre { get; }

        public string Valor { get; }

        public ExtensionOpenApiAttribute(string p_nombre, string p_valor)
        {
            Nombre = p_nombre;
            Valor = p_valor;
        }
    }
}
