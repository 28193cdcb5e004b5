// Sustituto de la librería Dalrazo.CasosDeUso del fabricante: solo los miembros que usa el módulo.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.CasosDeUso.Atributos
{
    /// <summary>
    /// Marca un caso de uso: el host lo registra con su interfaz y su ciclo de vida.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CasoDeUsoAttribute : Attribute
    {
        public Type Interfaz { get; }

        public ServiceLifetime CicloDeVida { get; }

        public CasoDeUsoAttribute(Type p_interfaz, ServiceLifetime p_cicloDeVida)
        {
            Interfaz = p_interfaz;
            CicloDeVida = p_cicloDeVida;
        }
    }
}
