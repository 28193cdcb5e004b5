// Sustituto de la librería Dalrazo.CasosDeUso del fabricante: solo los miembros que usa el módulo.
using System;

namespace Dalrazo.CasosDeUso.Excepciones
{
    /// <summary>
    /// Lo pedido no existe: el host responde 404.
    /// </summary>
    public class NoExisteException : Exception
    {
        public NoExisteException() : base("No existe lo pedido.")
        {
        }

        public NoExisteException(string p_mensaje) : base(p_mensaje)
        {
        }
    }

    /// <summary>
    /// Lo pedido no está permitido: el host responde 403.
    /// </summary>
    public class NoPermitidoException : Exception
    {
        public NoPermitidoException() : base("No está permitido.")
        {
        }
    }

    /// <summary>
    /// Los parámetros no son correctos: el host responde 400.
    /// </summary>
    public class ParametrosIncorrectosException : Exception
    {
        public ParametrosIncorrectosException() : base("Los parámetros no son correctos.")
        {
        }
    }
}
