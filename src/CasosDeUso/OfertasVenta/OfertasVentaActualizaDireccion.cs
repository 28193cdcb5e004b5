/*
 * Updates a delivery or billing address of a sales offer revision from an array of JSON patch
 * operations. The single Ejecuta method passes one delegate to the Ejecuta inherited from
 * CasoDeUso. Inside that delegate the company is checked first and then the offer revision. The
 * repository applies the patch only when both checks report Correcto. Any failed check throws
 * before the repository is asked to change anything.
 */
namespace Dalrazo.Api.Salesforce.CasosDeUso.OfertasVenta
{
    using System;
    using Abstracciones.CasosDeUso.OfertasVenta;
    using Abstracciones.Repositorios;
    using Dalrazo.CasosDeUso.Atributos;
    using Dalrazo.CasosDeUso.Excepciones;
    using Dalrazo.CasosDeUso.Modelos;
    using Microsoft.Extensions.DependencyInjection;
    using Dalrazo.Jsons.Modelos;
    using static Abstracciones.Repositorios.IRepositorioDeValidaciones.VerificacionDatos;
    using static Utilidades.Enumeradores;

    /// <summary>
    /// Representa el caso de uso OfertasVenta Actualiza Dirección Entrega/Facturación.
    /// </summary>
    [CasoDeUso(typeof(IOfertasVentaActualizaDireccion), ServiceLifetime.Scoped)]
    public class OfertasVentaActualizaDireccion : CasoDeUso, IOfertasVentaActualizaDireccion
    {
        #region Campos de Instancia

        /// <summary>
        /// <see cref="Abstracciones.Repositorios.IRepositorioDeOfertasVenta"/>
        /// </summary>
        public readonly IRepositorioDeOfertasVenta repositorio;

        /// <summary>
        /// <see cref="Abstracciones.Repositorios.IRepositorioDeValidaciones"/>
        /// </summary>
        private readonly IRepositorioDeValidaciones repositorioDeValidaciones;

        #endregion

        #region Constructores

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="OfertasVentaActualizaDireccion"/>.
        /// </summary>
        /// <param name="p_unidadDeTrabajo"><inheritdoc cref="CasoDeUso.unidadDeTrabajo" path="/summary"/></param>
        /// <param name="p_repositorio"><inheritdoc cref="repositorio" path="/summary"/></param>
        public OfertasVentaActualizaDireccion(
            IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio,
            IRepositorioDeValidaciones p_repositorioDeValidaciones) :
            base(p_unidadDeTrabajo)
        {
            // Both repositories are stored as given, and the base constructor keeps the unit of
            // work.
            repositorio = p_repositorio;
            repositorioDeValidaciones = p_repositorioDeValidaciones;
        }

        #endregion

        #region Métodos de Instancia

        /// <summary>
        /// Ejecuta el caso de uso.
        /// </summary>
        public void Ejecuta(
            string p_empgrupo_cod, string p_emp_cod,
            string p_ggofetip_cod, int p_n_ofe, int p_n_revision,
            IOfertasVentaActualizaDireccion.OfertasVentaActualizaDirecciontipoParametro p_tipo, JsonPatchOperacion[] p_peticion)
        {
            Ejecuta(() =>
            {
                {
                    // The company check runs first, so an unknown group and company pair fails
                    // with NoExisteException before any offer lookup takes place.
                    IRepositorioDeValidaciones.VerificacionDatos l_verificacion =
                        repositorioDeValidaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

                    if (l_verificacion != Correcto)
                    {
                        // Only NoExisteEmpresa maps to NoExisteException. Any other non-Correcto
                        // value reaches the discard arm, which itself throws
                        // NotSupportedException, so the outer throw never receives it.
                        throw l_verificacion switch
                        {
                            IRepositorioDeValidaciones.VerificacionDatos.NoExisteEmpresa => new NoExisteException(),
                            _ => throw new NotSupportedException()
                        };
                    }
                }

                {
                    // The offer type, number and revision are verified against the repository with
                    // Permite.Null, and the result decides whether the update may go on.
                    IRepositorioDeOfertasVenta.VerificacionOferta verificacion =
                        repositorio.VerificaUltimaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Null);

                    // Only VerificacionOferta.Correcto lets execution reach the update.
                    // PermiteOferta becomes NoExisteException and every other value becomes
                    // NotSupportedException.
                    if (verificacion != IRepositorioDeOfertasVenta.VerificacionOferta.Correcto)
                    {
                        throw verificacion switch
                        {
                            IRepositorioDeOfertasVenta.VerificacionOferta.PermiteOferta => new NoExisteException(),
                            _ => throw new NotSupportedException()
                        };
                    }
                }

                // ValorEnum turns the address kind into the value the repository receives, and the
                // patch operations are passed through unchanged.
                repositorio.ActualizaDireccion(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, ValorEnum(p_tipo), p_peticion);
            });
        }

        #endregion
    }
}
