/*
 * Declares the client-creation use case: it takes the client's fields, a payment condition and two
 * string-keyed dictionaries, and returns a record holding the new client's code. The nullable ints
 * and dates may be left empty. The parameter list matches the supplier-creation use case except
 * for the payment condition.
 */
using System;
using System.Collections.Generic;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes
{
    /// <summary>
    /// Caso de uso Clientes. Crea un cliente.
    /// </summary>
    public interface IClientesCrea
    {
        /// <summary>
        /// The caller only gets back Ggclipr_cod. Any other value must be read separately after
        /// creation.
        /// </summary>
        Cliente Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_sf_ggclipr, string p_ggclipr_nom, string p_rsocial_cod, string p_web, string p_portes_pd,
                        string p_albval_sn, string p_detaliva_sn, int p_tipfactalb, int p_gvfacnivel_cod, int? p_n_copfactu, int? p_n_copfaccli,
                        DateTime? p_f_alta, DateTime? p_f_baja, string p_ncodprove, string p_ggmenvio_cod, string p_ggvehiculo_cod, string p_monedas_cod,
                        string p_ggestado_cod, int? p_central_cod, string p_gatariftip_def, string p_idiomas_cod, int? p_gvagente_cod,
                        int p_ggclipr_fac, string p_gaunitip_pr, string p_factutipo_cod, string p_ggalbtip_cod, string p_ggfacagrup_cod,
                        string p_modo_firma_fact, string p_rsocial_nom, CondicionCliente p_rsoccondi,
                        IDictionary<string, string> p_ggcliclasi, IDictionary<string, string> p_ggcliprobs);

        /// <summary>
        /// Cliente creado.
        /// </summary>
        public record Cliente(int Ggclipr_cod);

        /// <summary>
        /// Condición de pago del cliente.
        /// </summary>
        public record CondicionCliente(string Descrip, string Fpago_cod, int? Diapag1, int? Diapag2, int? Diapag3, string Fin_mes_sn, int? Diapag4);
    }
}
