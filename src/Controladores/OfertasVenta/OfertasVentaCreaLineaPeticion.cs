using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Salesforce.Controladores.OfertasVenta
{
    // Tipos/clases/estructuras/delegados

    /// <summary>
    /// Línea a crear de la oferta de venta.
    /// </summary>
    [DataContract(Name = "OfertasVentaCreaLineaLinea")]
    public class OfertasVentaCreaLineaLinea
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
    }

    /// <summary>
    /// Extensiones.
    /// </summary>
    public static class OfertasVentaCreaLineaExtensiones
    {
        // Métodos públicos

        /// <summary>
        /// Ejecuta.
        /// </summary>
        public static IOfertasVentaCreaLinea.Linea? Ejecuta(this IOfertasVentaCreaLinea p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, OfertasVentaCreaLineaLinea p_peticion)
            => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_peticion.Sf_ggofelin, p_peticion.Gaart_cod, p_peticion.Descrip, p_peticion.Gaalmnom_cod, p_peticion.C_uni1, p_peticion.Pr_precio, p_peticion.Pj_dtomed, p_peticion.Obser, p_peticion.F_entrprev, p_peticion.Ggofelcla, p_peticion.Ggofelobs);
    }
}
