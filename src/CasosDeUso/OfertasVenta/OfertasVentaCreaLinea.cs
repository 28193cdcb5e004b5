/*
 * Adds a line to a sales offer, identified by group, company, offer type, offer number, revision
 * and chapter, and returns a summary of the created line. There are no checks at this level. The
 * repository call inside the lambda given to the inherited Ejecuta does all the work. Six fields
 * of the repository result are copied into IOfertasVentaCreaLinea.Linea.
 */
#region Referencias

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Modelos;
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeOfertasVenta;
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeValidaciones;
#endregion

namespace Dalrazo.Api.Salesforce.CasosDeUso.OfertasVenta
{
    [CasoDeUso(typeof(IOfertasVentaCreaLinea), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class OfertasVentaCreaLinea : CasoDeUso, IOfertasVentaCreaLinea
    {
        #region Variables
        /// <summary>
        /// The only dependency; no validations repository is injected here.
        /// </summary>
        private readonly IRepositorioDeOfertasVenta repositorioDeOfertasVenta;
        #endregion

        #region Constructores

        public OfertasVentaCreaLinea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta repositorioDeOfertasVenta) : base(p_unidadDeTrabajo)
        {
            this.repositorioDeOfertasVenta = repositorioDeOfertasVenta;
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Price, discount and planned delivery date are nullable and go to the repository as they
        /// are. The two dictionaries are also passed through without being read.
        /// </summary>
        public IOfertasVentaCreaLinea.Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, string p_sf_ggofelin, string p_gaart_cod, string p_descrip, string p_gaalmnom_cod, decimal p_c_uni1, decimal? p_pr_precio, decimal? p_pj_dtomed, string p_obser, DateTime? p_f_entrprev, IDictionary<string, string> p_ggofelcla, IDictionary<string, string> p_ggofelobs)
        {
            
            // Uses the value-returning Ejecuta. The lambda's result is the repository's created
            // line.
            var linea = this.Ejecuta(() =>
             {
                 return this.repositorioDeOfertasVenta.CreaLinea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_sf_ggofelin, p_gaart_cod, p_descrip, p_gaalmnom_cod, p_c_uni1, p_pr_precio, p_pj_dtomed, p_obser, p_f_entrprev, p_ggofelcla, p_ggofelobs);
             });
            // Only N_lin, Gaart_cod, C_uni1, Pr_precio, Pj_dtomed and I_netoext are copied, in
            // that order. Any other value on the repository result is not returned to the caller.
            return new IOfertasVentaCreaLinea.Linea(linea.N_lin, linea.Gaart_cod, linea.C_uni1, linea.Pr_precio, linea.Pj_dtomed, linea.I_netoext);
        }
        #endregion
    }
}
