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

    /// <summary>
    /// Representa el caso de uso OfertasVenta Actualiza Cabecera.
    /// </summary>
    [CasoDeUso(typeof(IOfertasVentaActualizaRevision), ServiceLifetime.Scoped)]
    public class OfertasVentaActualizaRevision : CasoDeUso, IOfertasVentaActualizaRevision
    {
        #region Campos de Instancia

        private readonly IRepositorioDeOfertasVenta repositorio;

        private readonly IRepositorioDeValidaciones repositorioDeValidaciones;

        #endregion

        #region Constructores

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="OfertasVentaActualizaRevision"/>.
        /// </summary>
        /// <param name="p_unidadDeTrabajo">El valor de la propiedad UnidadDeTrabajo.</param>
        /// <param name="p_repositorioDeOfertasVenta">The repositorio de ofertas ventas.</param>
        public OfertasVentaActualizaRevision(
                IUnidadDeTrabajo p_unidadDeTrabajo,
                IRepositorioDeOfertasVenta p_repositorioDeOfertasVenta,
                IRepositorioDeValidaciones p_repositorioDeValidaciones
            ) :
            base(p_unidadDeTrabajo)
        {
            repositorio = p_repositorioDeOfertasVenta;
            repositorioDeValidaciones = p_repositorioDeValidaciones;
        }

        #endregion

        #region Métodos de Instancia

        /// <summary>
        /// Ejecuta el caso de uso.
        /// </summary>
        /// <param name="p_empgrupo_cod"><inheritdoc cref="IOfertasVentaActualizaRevision.Ejecuta(string, string, string, int, int, JsonPatchOperacion[])" path="/param[1]"/></param>
        /// <param name="p_emp_cod"><inheritdoc cref="IOfertasVentaActualizaRevision.Ejecuta(string, string, string, int, int, JsonPatchOperacion[])" path="/param[2]"/></param>
        /// <param name="p_ggofetip_cod"><inheritdoc cref="IOfertasVentaActualizaRevision.Ejecuta(string, string, string, int, int, JsonPatchOperacion[])" path="/param[3]"/></param>
        /// <param name="p_n_ofe"><inheritdoc cref="IOfertasVentaActualizaRevision.Ejecuta(string, string, string, int, int, JsonPatchOperacion[])" path="/param[4]"/></param>
        /// <param name="p_n_revision"><inheritdoc cref="IOfertasVentaActualizaRevision.Ejecuta(string, string, string, int, int, JsonPatchOperacion[])" path="/param[5]"/></param>
        /// <param name="p_peticion"><inheritdoc cref="IOfertasVentaActualizaRevision.Ejecuta(string, string, string, int, int, JsonPatchOperacion[])" path="/param[6]"/></param>
        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, JsonPatchOperacion[] p_peticion)
        {
            // The order matters: company check, then last-revision check, then the update. The
            // patch is applied only when both checks pass.
            Ejecuta(() =>
            {
                {
                    IRepositorioDeValidaciones.VerificacionDatos l_verificacion =
                        repositorioDeValidaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

                    // Correcto binds to IRepositorioDeValidaciones.VerificacionDatos through the
                    // using static directive.
                    if (l_verificacion != Correcto)
                    {
                        // The default arm throws directly. So only NoExisteEmpresa becomes
                        // NoExisteException, and any other non-Correcto result surfaces as
                        // NotSupportedException.
                        throw l_verificacion switch
                        {
                            IRepositorioDeValidaciones.VerificacionDatos.NoExisteEmpresa => new NoExisteException(),
                            _ => throw new NotSupportedException()
                        };
                    }
                }

                {
                    // Permite.Null is passed as the allowance for this check. Its result alone
                    // decides whether the revision may be updated.
                    IRepositorioDeOfertasVenta.VerificacionOferta verificacion =
                        repositorio.VerificaUltimaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Null);

                    // Only PermiteRevision lets execution continue. PermiteOferta is reported as
                    // NoExisteException, and every other result, including values added to the
                    // enum later, as NotSupportedException.
                    switch (verificacion)
                    {
                        case IRepositorioDeOfertasVenta.VerificacionOferta.PermiteRevision:
                        {
                            break;
                        }
                        case IRepositorioDeOfertasVenta.VerificacionOferta.PermiteOferta:
                        {
                            throw new NoExisteException();
                        }
                        default:
                        {
                            throw new NotSupportedException();
                        }
                    }
                }

                // This is reached only after both checks pass. The whole patch array goes to
                // ActualizaOferta in a single call.
                repositorio.ActualizaOferta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_peticion);
            });
        }

        #endregion
    }
}
