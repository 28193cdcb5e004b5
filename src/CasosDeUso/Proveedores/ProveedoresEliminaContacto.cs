/*
 * Deletes a supplier contact identified by group, supplier code, contact type code and name.
 * Inside the delegate passed to the inherited Ejecuta it checks the supplier and then the contact.
 * EliminaContacto is called only after both checks report Correcto. The two failures throw
 * NoExisteException with different resource texts, Proveedor or Contacto, so a caller can tell
 * which one was missing.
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
    using RecursosProveedoresEliminaContacto = Dalrazo.Api.Salesforce.Modulo.Recursos.CasosDeUso.Proveedores.ProveedoresEliminaContacto;
    using static Abstracciones.Repositorios.IRepositorioDeProveedores.VerificacionDatos;

    /// <summary>
    /// Representa el caso de uso Proveedores. Elimina contacto.
    /// </summary>
    [CasoDeUso(typeof(IProveedoresEliminaContacto), ServiceLifetime.Scoped)]
    public class ProveedoresEliminaContacto : CasoDeUso, IProveedoresEliminaContacto
    {
        #region Campos de Instancia

        private readonly IRepositorioDeProveedores repositorio;

        #endregion

        #region Constructores

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ProveedoresEliminaContacto"/>.
        /// </summary>
        /// <param name="p_unidadDeTrabajo">El valor de la propiedad UnidadDeTrabajo.</param>
        /// <param name="repositorio">El repositorio de proveedores.</param>
        public ProveedoresEliminaContacto(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeProveedores repositorio) : base(p_unidadDeTrabajo)
        {
            this.repositorio = repositorio;
        }

        #endregion

        #region Métodos de Instancia

        /// <summary>
        /// Ejecuta el caso de uso.
        /// </summary>
        public void Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, string p_emp_cod)
        {
            Ejecuta(() =>
            {
                // The supplier check comes first, and if it fails the contact is never looked up.
                IRepositorioDeProveedores.VerificacionDatos l_verificacion = repositorio.VerificaProveedor(p_empgrupo_cod, p_ggclipr_cod);

                if (l_verificacion != Correcto)
                {
                    throw l_verificacion switch
                    {
                        IRepositorioDeProveedores.VerificacionDatos.NoExisteProveedor => new NoExisteException(RecursosProveedoresEliminaContacto.Proveedor),
                        _ => throw new NotSupportedException()
                    };
                }
                // The same variable is reused for the contact check, which reports through the
                // IRepositorioDeProveedores.VerificacionDatos values as well.
                l_verificacion = repositorio.VerificaContactoProveedor(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre);

                if (l_verificacion != Correcto)
                {
                    // Here NoExisteProveedor is the value that marks a missing contact, and it
                    // produces NoExisteException carrying the Contacto text. Any other
                    // non-Correcto value throws NotSupportedException.
                    throw l_verificacion switch
                    {
                        IRepositorioDeProveedores.VerificacionDatos.NoExisteProveedor => new NoExisteException(RecursosProveedoresEliminaContacto.Contacto),
                        _ => throw new NotSupportedException()
                    };
                }
                // p_emp_cod is not used by either check and is passed only to the deletion.
                repositorio.EliminaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_emp_cod);
            });
        }

        #endregion
    }
}
