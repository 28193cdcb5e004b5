using System.Runtime.Serialization;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Salesforce.Controladores.OfertasVenta
{
    // Tipos/clases/estructuras/delegados

    /// <summary>
    /// Respuesta del caso de uso.
    /// </summary>
    [DataContract(Name = "OfertasVentaCreaLineaRespuestaCreadoLinea")]
    public class OfertasVentaCreaLineaRespuestaCreadoLinea
    {
        /// <summary>
        /// N_lin.
        /// </summary>
        public int N_lin { get; init; }
        /// <summary>
        /// Gaart_cod.
        /// </summary>
        public string Gaart_cod { get; init; }
        /// <summary>
        /// C_uni1.
        /// </summary>
        public decimal C_uni1 { get; init; }
        /// <summary>
        /// Pr_precio.
        /// </summary>
        public decimal? Pr_precio { get; init; }
        /// <summary>
        /// Pj_dtomed.
        /// </summary>
        public decimal? Pj_dtomed { get; init; }
        /// <summary>
        /// I_netoext.
        /// </summary>
        public decimal I_netoext { get; init; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OfertasVentaCreaLineaRespuestaCreadoLinea(int p_n_lin, string p_gaart_cod, decimal p_c_uni1, decimal? p_pr_precio, decimal? p_pj_dtomed, decimal p_i_netoext)
        {
            // Every value is stored exactly as received from the use-case line; nothing is
            // recalculated or validated here. The setters are init-only, so after construction
            // these values can change only through an object initializer.
            this.N_lin = p_n_lin;
            this.Gaart_cod = p_gaart_cod;
            this.C_uni1 = p_c_uni1;
            // Price and discount stay nullable: a null is passed through as null, not turned into
            // zero, so an absent price stays distinct from a price of 0.
            this.Pr_precio = p_pr_precio;
            this.Pj_dtomed = p_pj_dtomed;
            // I_netoext is copied from the use case, not derived from C_uni1, Pr_precio and
            // Pj_dtomed in this class, so changing those three here would not update it.
            this.I_netoext = p_i_netoext;
        }

        // Métodos públicos estáticos

        /// <summary>
        /// De modelo de caso de uso.
        /// </summary>
        public static OfertasVentaCreaLineaRespuestaCreadoLinea? DeModeloDeCasoDeUso(IOfertasVentaCreaLinea.Linea? p_valor)
            => p_valor != null ? new(p_valor.N_lin, p_valor.Gaart_cod, p_valor.C_uni1, p_valor.Pr_precio, p_valor.Pj_dtomed, p_valor.I_netoext) : null;
    }

    /// <summary>
    /// Extensiones.
    /// </summary>
    public static class Extensiones
    {
        // Métodos públicos

        /// <summary>
        /// Modelo de respuesta.
        /// </summary>
        public static OfertasVentaCreaLineaRespuestaCreadoLinea? ModeloDeRespuesta(this IOfertasVentaCreaLinea.Linea? p_valor)
            => OfertasVentaCreaLineaRespuestaCreadoLinea.DeModeloDeCasoDeUso(p_valor);

        /// <summary>
        /// Modelo de respuesta.
        /// </summary>
        public static OfertasVentaCreaRespuestaCreadoOferta.Capitulo.Linea? ModeloDeRespuesta(this IOfertasVentaCrea.Oferta.Capitulo.Linea? p_valor)
            => OfertasVentaCreaRespuestaCreadoOferta.Capitulo.Linea.DeModeloDeCasoDeUso(p_valor);

        /// <summary>
        /// Modelo de respuesta.
        /// </summary>
        public static OfertasVentaCreaRespuestaCreadoOferta.Capitulo? ModeloDeRespuesta(this IOfertasVentaCrea.Oferta.Capitulo? p_valor)
            => OfertasVentaCreaRespuestaCreadoOferta.Capitulo.DeModeloDeCasoDeUso(p_valor);

        /// <summary>
        /// Modelo de respuesta.
        /// </summary>
        public static OfertasVentaCreaRespuestaCreadoOferta? ModeloDeRespuesta(this IOfertasVentaCrea.Oferta? p_valor)
            => OfertasVentaCreaRespuestaCreadoOferta.DeModeloDeCasoDeUso(p_valor);
    }
}
