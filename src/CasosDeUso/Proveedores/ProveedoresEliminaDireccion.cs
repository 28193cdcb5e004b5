/*
 * Deletes a supplier address of the given type after confirming that the supplier exists. The
 * supplier check and the deletion run inside the single delegate passed to the inherited Ejecuta.
 * A failed check throws before EliminaDireccion is called.
 */
namespace Dalrazo.Api.Salesforce.CasosDeUso.Proveedores
{
    using System;
    using Abstracciones.CasosDeUso.Proveedores;
    using Abstracciones.Repositorios;
    using Dalrazo.CasosDeUso.Atributos;
    using Dalrazo.CasosDeUso.Excepciones;
    using Dalrazo.CasosDeUso.Modelos;
    using Microsoft.Extensions.DependencyInjection;
    using static Utilidades.Enumeradores;

    /// <summary>
    /// Representa el caso de uso Proveedores. Elimina dirección.
    /// </summary>
    [CasoDeUso(typeof(IProveedoresEliminaDireccion), ServiceLifetime.Scoped)]
    public class ProveedoresEliminaDireccion : CasoDeUso, IProveedoresEliminaDireccion
    {
        #region Campos de Instancia

        private readonly IRepositorioDeProveedores repositorio;

        #endregion

        #region Constructores

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ProveedoresEliminaDireccion"/>.
        /// </summary>
        /// <param name="p_unidadDeTrabajo">El valor de la propiedad UnidadDeTrabajo.</param>
        /// <param name="repositorio">El repositorio de proveedores.</param>
        public ProveedoresEliminaDireccion(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeProveedores repositorio) : base(p_unidadDeTrabajo)
        {
            this.repositorio = repositorio;
        }

        #endregion

        #region Métodos de Instancia

        /// <summary>
        /// Ejecuta el caso de uso.
        /// </summary>
        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, IProveedoresEliminaDireccion.ProveedoresEliminaDirecciontipoParametro p_tipo)
        {
            Ejecuta(() =>
            {
                // The check uses only group and supplier code, and the company code reaches the
                // repository only in the deletion.
                IRepositorioDeProveedores.VerificacionDatos l_verificacion = repositorio.VerificaProveedor(p_empgrupo_cod, p_ggclipr_cod);

                if (l_verificacion != IRepositorioDeProveedores.VerificacionDatos.Correcto)
                {
                    // NoExisteProveedor becomes NoExisteException, and any other non-Correcto
                    // value throws NotSupportedException from the discard arm.
                    throw l_verificacion switch
                    {
                        IRepositorioDeProveedores.VerificacionDatos.NoExisteProveedor => new NoExisteException(),
                        _ => throw new NotSupportedException()
                    };
                }

                // The address type enum is converted with ValorEnum before being handed to the
                // repository.
                repositorio.EliminaDireccion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, ValorEnum(p_tipo));
            });
        }

        #endregion
    }
}
