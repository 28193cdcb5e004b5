// Sustituto de la librería Dalrazo.Tareas del fabricante: solo los tipos que usa el módulo.
namespace Dalrazo.Tareas.Servicios
{
    /// <summary>
    /// Servicio de tareas del host, que este módulo no usa.
    /// </summary>
    public interface IServicioDeTareas
    {
    }

    /// <summary>
    /// Servicio de estado de tareas del host, que este módulo no usa.
    /// </summary>
    public interface IServicioDeEstadoDeTareas
    {
    }
}
