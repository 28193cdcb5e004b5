/*
 * Builds the response tree for a created sales offer: an offer holding chapters, and each chapter
 * holding lines, each level mirroring the use-case model nested in IOfertasVentaCrea.Oferta. Each
 * level has a static DeModeloDeCasoDeUso that returns null for a null model, otherwise copies the
 * scalar fields and maps its child array element by element through the next level's
 * DeModeloDeCasoDeUso, keeping order. Properties are init-only and are set only through the
 * constructors, so a response object is fixed once built. The Extensiones.ModeloDeRespuesta
 * overloads are the entry points that call these mappers.
 */
using System.Linq;
using System.Runtime.Serialization;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Salesforce.Controladores.OfertasVenta
{
    // Tipos/clases/estructuras/delegados

    /// <summary>
    /// Respuesta del caso de uso.
    /// </summary>
    [DataContract(Name = "OfertasVentaCreaRespuestaCreadoOferta")]
    public class OfertasVentaCreaRespuestaCreadoOferta
    {
        /// <summary>
        /// Capitulo.
        /// </summary>
        [DataContract(Name = "OfertasVentaCreaRespuestaCreadoOfertaCapitulo")]
        public class Capitulo
        {
            /// <summary>
            /// Linea.
            /// </summary>
            [DataContract(Name = "OfertasVentaCreaRespuestaCreadoOfertaCapituloLinea")]
            public class Linea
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
                public Linea(int p_n_lin, string p_gaart_cod, decimal p_c_uni1, decimal? p_pr_precio, decimal? p_pj_dtomed, decimal p_i_netoext)
                {
                    // The six values are copied as given: the net amount I_netoext is not
                    // recomputed from quantity, price and discount, so it always equals what the
                    // use-case line held.
                    this.N_lin = p_n_lin;
                    this.Gaart_cod = p_gaart_cod;
                    this.C_uni1 = p_c_uni1;
                    // Price and discount stay nullable, so a line with no price or discount in the
                    // model answers with null, not 0.
                    this.Pr_precio = p_pr_precio;
                    this.Pj_dtomed = p_pj_dtomed;
                    this.I_netoext = p_i_netoext;
                }

                // Métodos públicos estáticos

                /// <summary>
                /// De modelo de caso de uso.
                /// </summary>
                public static OfertasVentaCreaRespuestaCreadoOferta.Capitulo.Linea? DeModeloDeCasoDeUso(IOfertasVentaCrea.Oferta.Capitulo.Linea? p_valor)
                    => p_valor != null ? new(p_valor.N_lin, p_valor.Gaart_cod, p_valor.C_uni1, p_valor.Pr_precio, p_valor.Pj_dtomed, p_valor.I_netoext) : null;
            }

            /// <summary>
            /// Orden.
            /// </summary>
            public int Orden { get; init; }
            /// <summary>
            /// Descrip.
            /// </summary>
            public string Descrip { get; init; }
            /// <summary>
            /// Lineas.
            /// </summary>
            public Linea[] Lineas { get; init; }

            /// <summary>
            /// Constructor.
            /// </summary>
            public Capitulo(int p_orden, string p_descrip, Linea[] p_lineas)
            {
                // Orden comes from the model, not from the chapter's position in the array, so the
                // two can differ.
                this.Orden = p_orden;
                this.Descrip = p_descrip;
                // The array is stored by reference. From DeModeloDeCasoDeUso it is a fresh array
                // built by Select and ToArray, or null when the model had no lines. A null entry
                // in the model becomes a null entry here, since the null-forgiving operator only
                // silences the compiler warning.
                this.Lineas = p_lineas;
            }

            // Métodos públicos estáticos

            /// <summary>
            /// De modelo de caso de uso.
            /// </summary>
            public static OfertasVentaCreaRespuestaCreadoOferta.Capitulo? DeModeloDeCasoDeUso(IOfertasVentaCrea.Oferta.Capitulo? p_valor)
                => p_valor != null ? new(p_valor.Orden, p_valor.Descrip, p_valor.Lineas is not null ? p_valor.Lineas.Select((p_valorSub) => Linea.DeModeloDeCasoDeUso(p_valorSub)).ToArray()! : null) : null;
        }

        /// <summary>
        /// Ggofetip_cod.
        /// </summary>
        public string Ggofetip_cod { get; init; }
        /// <summary>
        /// N_ofe.
        /// </summary>
        public int N_ofe { get; init; }
        /// <summary>
        /// N_revision.
        /// </summary>
        public int N_revision { get; init; }
        /// <summary>
        /// I_ofeext.
        /// </summary>
        public decimal I_ofeext { get; init; }
        /// <summary>
        /// Capitulos.
        /// </summary>
        public Capitulo[] Capitulos { get; init; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OfertasVentaCreaRespuestaCreadoOferta(string p_ggofetip_cod, int p_n_ofe, int p_n_revision, decimal p_i_ofeext, Capitulo[] p_capitulos)
        {
            // Header values are copied unchanged; I_ofeext is not summed from the chapters' line
            // amounts.
            this.Ggofetip_cod = p_ggofetip_cod;
            this.N_ofe = p_n_ofe;
            this.N_revision = p_n_revision;
            this.I_ofeext = p_i_ofeext;
            // Same rule as for chapter lines. For example, a model with two chapters holding three
            // and zero lines gives Capitulos of length 2, where the second chapter has an empty
            // Lineas array, not null. A model with null Capitulos leaves this null.
            this.Capitulos = p_capitulos;
        }

        // Métodos públicos estáticos

        /// <summary>
        /// De modelo de caso de uso.
        /// </summary>
        public static OfertasVentaCreaRespuestaCreadoOferta? DeModeloDeCasoDeUso(IOfertasVentaCrea.Oferta? p_valor)
            => p_valor != null ? new(p_valor.Ggofetip_cod, p_valor.N_ofe, p_valor.N_revision, p_valor.I_ofeext, p_valor.Capitulos is not null ? p_valor.Capitulos.Select((p_valorSub) => Capitulo.DeModeloDeCasoDeUso(p_valorSub)).ToArray()! : null) : null;
    }
}
