namespace Dalrazo.Api.Salesforce.CasosDeUso.OfertasVenta
{
    using Abstracciones.CasosDeUso.OfertasVenta;
    using Abstracciones.Repositorios;
    using Dalrazo.CasosDeUso.Atributos;
    using Dalrazo.CasosDeUso.Modelos;
    using Microsoft.Extensions.DependencyInjection;

    /// <summary>
    /// Representa el caso de uso OfertasVenta Actualiza Linea.
    /// </summary>
    [CasoDeUso(typeof(IOfertasVentaActualizaLinea), ServiceLifetime.Scoped)]
    public class OfertasVentaActualizaLinea : CasoDeUso, IOfertasVentaActualizaLinea
    {
        #region Campos de Instancia

        private readonly IRepositorioDeOfertasVenta repositorio;

        #endregion

        #region Constructores

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="OfertasVentaActualizaLinea"/>.
        /// </summary>
        /// <param name="p_unidadDeTrabajo">El valor de la propiedad UnidadDeTrabajo.</param>
        /// <param name="repositorio">El repositorio de ofertas de venta.</param>
        public OfertasVentaActualizaLinea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta repositorio) : base(p_unidadDeTrabajo)
        {
            this.repositorio = repositorio;
        }

        #endregion

        #region Métodos de Instancia

        /// <summary>
        /// Ejecuta el caso de uso.
        /// </summary>
        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin, Dalrazo.Jsons.Modelos.JsonPatchOperacion[] p_peticion)
        {
            // The patch goes straight to the repository inside the base Ejecuta wrapper. Unlike
            // the revision update, no company or revision check comes first, so an unknown
            // company, offer or line is left to ActualizaLinea to report.
            Ejecuta(() =>
            {
                repositorio.ActualizaLinea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_n_lin, p_peticion);
            });
        }

        #endregion
    }
}
