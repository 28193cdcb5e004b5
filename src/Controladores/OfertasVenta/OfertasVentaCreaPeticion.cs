using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Salesforce.Controladores.OfertasVenta
{
    // Tipos/clases/estructuras/delegados

    /// <summary>
    /// Oferta a crear de venta con todas sus líneas.
    /// </summary>
    [DataContract(Name = "OfertasVentaCreaOferta")]
    public class OfertasVentaCreaOferta
    {
        /// <summary>
        /// Capitulo.
        /// </summary>
        [DataContract(Name = "OfertasVentaCreaOfertaCapitulo")]
        public class Capitulo
        {
            /// <summary>
            /// Linea.
            /// </summary>
            [DataContract(Name = "OfertasVentaCreaOfertaCapituloLinea")]
            public class Linea
            {
                /// <summary>
                /// Sf_ggofelin.
                /// </summary>
                [Required] public string Sf_ggofelin { get; set; }
                /// <summary>
                /// Gaart_cod.
                /// </summary>
                [Required] public string Gaart_cod { get; set; }
                /// <summary>
                /// Descrip.
                /// </summary>
                public string Descrip { get; set; }
                /// <summary>
                /// Gaalmnom_cod.
                /// </summary>
                public string Gaalmnom_cod { get; set; }
                /// <summary>
                /// C_uni1.
                /// </summary>
                public decimal C_uni1 { get; set; }
                /// <summary>
                /// Pr_precio.
                /// </summary>
                public decimal? Pr_precio { get; set; }
                /// <summary>
                /// Pj_dtomed.
                /// </summary>
                public decimal? Pj_dtomed { get; set; }
                /// <summary>
                /// I_netoext.
                /// </summary>
                public decimal I_netoext { get; set; }
                /// <summary>
                /// Obser.
                /// </summary>
                public string Obser { get; set; }
                /// <summary>
                /// F_entrprev.
                /// </summary>
                public DateTime? F_entrprev { get; set; }
                /// <summary>
                /// Ggofelcla.
                /// </summary>
                public IDictionary<string, string> Ggofelcla { get; set; }
                /// <summary>
                /// Ggofelobs.
                /// </summary>
                public IDictionary<string, string> Ggofelobs { get; set; }

                // Métodos públicos estáticos

                /// <summary>
                /// A modelo de caso de uso.
                /// </summary>
                public static IOfertasVentaCrea.Capitulo.Linea? AModeloDeCasoDeUso(Linea? p_valor)
                    => p_valor != null ? new(p_valor.Sf_ggofelin, p_valor.Gaart_cod, p_valor.Descrip, p_valor.Gaalmnom_cod, p_valor.C_uni1, p_valor.Pr_precio, p_valor.Pj_dtomed, p_valor.I_netoext, p_valor.Obser, p_valor.F_entrprev, p_valor.Ggofelcla, p_valor.Ggofelobs) : null;
            }

            /// <summary>
            /// Descrip.
            /// </summary>
            [Required] public string Descrip { get; set; }
            /// <summary>
            /// Lineas.
            /// </summary>
            [Required] public Linea[] Lineas { get; set; }

            // Métodos públicos estáticos

            /// <summary>
            /// A modelo de caso de uso.
            /// </summary>
            public static IOfertasVentaCrea.Capitulo? AModeloDeCasoDeUso(Capitulo? p_valor)
                => p_valor != null ? new(p_valor.Descrip, p_valor.Lineas is not null ? p_valor.Lineas.Select((p_valorSub) => Linea.AModeloDeCasoDeUso(p_valorSub)).ToArray()! : null) : null;
        }

        /// <summary>
        /// Sf_quote.
        /// </summary>
        [Required] public string Sf_quote { get; set; }
        /// <summary>
        /// Sf_oportunidad.
        /// </summary>
        public string Sf_oportunidad { get; set; }
        /// <summary>
        /// Ggofetip_cod.
        /// </summary>
        [Required] public string Ggofetip_cod { get; set; }
        /// <summary>
        /// Ggclipr_cod.
        /// </summary>
        [Required] public int Ggclipr_cod { get; set; }
        /// <summary>
        /// Rscodir_env.
        /// </summary>
        public string Rscodir_env { get; set; }
        /// <summary>
        /// Rsocdir_fac.
        /// </summary>
        public string Rsocdir_fac { get; set; }
        /// <summary>
        /// F_ofe.
        /// </summary>
        public DateTime F_ofe { get; set; }
        /// <summary>
        /// Ggestado_cod.
        /// </summary>
        public string Ggestado_cod { get; set; }
        /// <summary>
        /// Su_ref_ofe.
        /// </summary>
        public string Su_ref_ofe { get; set; }
        /// <summary>
        /// Ggestcampa_cod.
        /// </summary>
        [MaxLength(10)] public string Ggestcampa_cod { get; set; }
        /// <summary>
        /// Monedas_cod.
        /// </summary>
        public string Monedas_cod { get; set; }
        /// <summary>
        /// Capitulos.
        /// </summary>
        [Required] public Capitulo[] Capitulos { get; set; }
        /// <summary>
        /// Ggofeclasi.
        /// </summary>
        public IDictionary<string, string> Ggofeclasi { get; set; }
        /// <summary>
        /// Ggofeobs.
        /// </summary>
        public IDictionary<string, string> Ggofeobs { get; set; }
    }

    /// <summary>
    /// Extensiones.
    /// </summary>
    public static class OfertasVentaCreaExtensiones
    {
        // Métodos públicos

        /// <summary>
        /// Ejecuta.
        /// </summary>
        public static IOfertasVentaCrea.Oferta? Ejecuta(this IOfertasVentaCrea p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, OfertasVentaCreaOferta p_peticion)
            => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_peticion.Sf_quote, p_peticion.Sf_oportunidad, p_peticion.Ggofetip_cod, p_peticion.Ggclipr_cod, p_peticion.Rscodir_env, p_peticion.Rsocdir_fac, p_peticion.F_ofe, p_peticion.Ggestado_cod, p_peticion.Su_ref_ofe, p_peticion.Ggestcampa_cod, p_peticion.Monedas_cod, p_peticion.Capitulos.Select((p_peticionSub) => OfertasVentaCreaOferta.Capitulo.AModeloDeCasoDeUso(p_peticionSub)!).ToArray(), p_peticion.Ggofeclasi, p_peticion.Ggofeobs);
    }
}
