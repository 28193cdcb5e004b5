using System;
using System.Collections.Generic;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta
{
    /// <summary>
    /// Caso de uso OfertasVenta. Crea una oferta con sus capítulos y líneas.
    /// </summary>
    public interface IOfertasVentaCrea
    {
        /// <summary>
        /// The result carries the offer number and revision assigned at creation. Input lines carry
        /// I_netoext, but IOfertasVentaCreaLinea takes no net amount and only returns one. Created
        /// chapters come back with an Orden that the input chapters do not have.
        /// </summary>
        Oferta Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_sf_quote, string p_sf_oportunidad, string p_ggofetip_cod, int p_ggclipr_cod,
                       string p_rscodir_env, string p_rsocdir_fac, DateTime p_f_ofe, string p_ggestado_cod, string p_su_ref_ofe, string p_ggestcampa_cod,
                       string p_monedas_cod, Capitulo[] p_capitulos, IDictionary<string, string> p_ggofeclasi, IDictionary<string, string> p_ggofeobs);

        /// <summary>
        /// Capítulo a crear.
        /// </summary>
        public record Capitulo(string Descrip, Capitulo.Linea[] Lineas)
        {
            /// <summary>
            /// Línea a crear.
            /// </summary>
            public record Linea(string Sf_ggofelin, string Gaart_cod, string Descrip, string Gaalmnom_cod, decimal C_uni1, decimal? Pr_precio, decimal? Pj_dtomed,
                                decimal I_netoext, string Obser, DateTime? F_entrprev, IDictionary<string, string> Ggofelcla, IDictionary<string, string> Ggofelobs);
        }

        /// <summary>
        /// Oferta creada.
        /// </summary>
        public record Oferta(string Ggofetip_cod, int N_ofe, int N_revision, decimal I_ofeext, Oferta.Capitulo[] Capitulos)
        {
            /// <summary>
            /// Capítulo creado.
            /// </summary>
            public record Capitulo(int Orden, string Descrip, Capitulo.Linea[] Lineas)
            {
                /// <summary>
                /// Línea creada.
                /// </summary>
                public record Linea(int N_lin, string Gaart_cod, decimal C_uni1, decimal? Pr_precio, decimal? Pj_dtomed, decimal I_netoext);
            }
        }
    }
}
