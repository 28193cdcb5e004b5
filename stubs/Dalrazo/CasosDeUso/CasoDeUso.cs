// Sustituto de la librería Dalrazo.CasosDeUso del fabricante: solo los miembros que usa el módulo.
using System;

namespace Dalrazo.CasosDeUso.Modelos
{
    /// <summary>
    /// Base de los casos de uso: cada ejecución es atómica dentro de la unidad de trabajo.
    /// </summary>
    public abstract class CasoDeUso
    {
        /// <summary>
        /// Unidad de trabajo con la conexión y la transacción que comparten los repositorios.
        /// </summary>
        protected readonly IUnidadDeTrabajo unidadDeTrabajo;

        protected CasoDeUso(IUnidadDeTrabajo p_unidadDeTrabajo) => unidadDeTrabajo = p_unidadDeTrabajo;

        protected void Ejecuta(Action p_cuerpo) => Ejecuta(() => { p_cuerpo(); return true; });

        /// <summary>
        /// Ejecuta el cuerpo en una transacción: la confirma al terminar, o la deshace y relanza si el cuerpo falla.
        /// </summary>
        protected T Ejecuta<T>(Func<T> p_cuerpo)
        {
            unidadDeTrabajo.Inicia();
            try
            {
                T l_resultado = p_cuerpo();
                unidadDeTrabajo.Confirma();
                return l_resultado;
            }
            catch
            {
                unidadDeTrabajo.Deshace();
                throw;
            }
        }
    }
}
