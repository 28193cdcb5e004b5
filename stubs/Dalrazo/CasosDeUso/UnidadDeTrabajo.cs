// Sustituto de la librería Dalrazo.CasosDeUso del fabricante: solo los miembros que usa el módulo.
using System.Data;
using System.Data.Common;

namespace Dalrazo.CasosDeUso.Modelos
{
    /// <summary>
    /// Conexión y transacción de un caso de uso, que comparten sus repositorios.
    /// </summary>
    public interface IUnidadDeTrabajo
    {
        DbConnection Conexion { get; }

        DbTransaction Transaccion { get; }

        void Inicia();

        void Confirma();

        void Deshace();
    }

    /// <summary>
    /// Unidad de trabajo sobre una conexión ADO.NET.
    /// </summary>
    public class UnidadDeTrabajo : IUnidadDeTrabajo
    {
        public DbConnection Conexion { get; }

        public DbTransaction Transaccion { get; private set; }

        public UnidadDeTrabajo(DbConnection p_conexion) => Conexion = p_conexion;

        public void Inicia()
        {
            if (Conexion.State != ConnectionState.Open)
            {
                Conexion.Open();
            }
            Transaccion = Conexion.BeginTransaction();
        }

        public void Confirma()
        {
            Transaccion.Commit();
            Transaccion = null;
        }

        public void Deshace()
        {
            Transaccion.Rollback();
            Transaccion = null;
        }
    }
}
