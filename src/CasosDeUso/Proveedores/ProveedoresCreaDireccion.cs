/*
 * Creates an address for a supplier and returns it wrapped in IProveedoresCreaDireccion.Direccion.
 * Ejecuta is an explicit interface implementation, so callers reach it only through that
 * interface. Inside the delegate passed to the inherited Ejecuta it verifies the supplier and then
 * asks the repository to create the address. The string the repository returns becomes the
 * returned value.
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
    /// Representa el caso de uso Proveedores. Crea dirección.
    /// </summary>
    [CasoDeUso(typeof(IProveedoresCreaDireccion), ServiceLifetime.Scoped)]
    public class ProveedoresCreaDireccion : CasoDeUso, IProveedoresCreaDireccion
    {
        #region Campos de Instancia

        private readonly IRepositorioDeProveedores repositorio;

        #endregion

        #region Constructores

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ProveedoresCreaDireccion"/>.
        /// </summary>
        /// <param name="p_unidadDeTrabajo">El valor de la propiedad UnidadDeTrabajo.</param>
        /// <param name="repositorio">El repositorio de proveedores.</param>
        public ProveedoresCreaDireccion(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeProveedores repositorio) : base(p_unidadDeTrabajo)
        {
            this.repositorio = repositorio;
        }

        #endregion

        #region Métodos de Instancia

        /// <summary>
        /// Ejecuta el caso de uso.
        /// </summary>
        IProveedoresCreaDireccion.Direccion IProveedoresCreaDireccion.Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, IProveedoresCreaDireccion.TipoDireccion p_tipo, string p_rscodir_nom, string p_dir, string p_cod_postal, string p_iso_cod, string p_provi_cod, string p_poblac_cod, string p_poblac_nom, string p_telefonos, string p_telefax, string p_e_mail, string p_ggmenvio_cod)
        {
            string l_resultado = Ejecuta(() =>
            {
                // The supplier is looked up by group and supplier code only, and the company code
                // is used just for the creation below.
                IRepositorioDeProveedores.VerificacionDatos l_verificacion = repositorio.VerificaProveedor(p_empgrupo_cod, p_ggclipr_cod);

                if (l_verificacion != IRepositorioDeProveedores.VerificacionDatos.Correcto)
                {
                    // NoExisteProveedor maps to NoExisteException, and any other non-Correcto
                    // value throws NotSupportedException from the discard arm.
                    throw l_verificacion switch
                    {
                        IRepositorioDeProveedores.VerificacionDatos.NoExisteProveedor => new NoExisteException(),
                        _ => throw new NotSupportedException()
                    };
                }

                // The address type enum passes through ValorEnum, and every other field goes to
                // the repository unchanged.
                return repositorio.CreaDireccion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, ValorEnum(p_tipo), p_rscodir_nom, p_dir, p_cod_postal, p_iso_cod, p_provi_cod, p_poblac_cod, p_poblac_nom, p_telefonos, p_telefax, p_e_mail, p_ggmenvio_cod);

            });

            // The string produced inside the delegate is the only data carried into the returned
            // Direccion.
            return new IProveedoresCreaDireccion.Direccion(l_resultado);
        }

        #endregion
    }
}
