/*
 * Creates a supplier and returns its new number, wrapped in the interface's Proveedor model.
 * Inside the inherited Ejecuta wrapper, the company is verified for the group first, and then the
 * Salesforce code is checked for that company with the fixed string "GGCLIPR". A NoCorrecto result
 * from either check throws NoExisteException, and CreaProveedor is never called. Otherwise
 * CreaProveedor receives every request value in one positional call, and its integer result
 * becomes the returned model.
 */
using System;
using System.Collections.Generic;

using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Modelos;

namespace Dalrazo.Api.Salesforce.CasosDeUso.Proveedores
{
  [CasoDeUso(typeof(IProveedoresCrea), ServiceLifetime.Scoped)]
  public class ProveedoresCrea : CasoDeUso, IProveedoresCrea
  {
    private readonly IRepositorioDeProveedores repositorio;
    /// <summary>
    /// The unit of work goes to the CasoDeUso base; only the repository is kept here, for the two
    /// checks and the insert.
    /// </summary>
    public ProveedoresCrea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeProveedores p_repositorio) : base(p_unidadDeTrabajo)
      => repositorio = p_repositorio;

    /// <summary>
    /// Nullable values such as p_n_copfactu, p_f_alta and p_central_cod may be null and are passed
    /// on unchanged. The two dictionaries are also forwarded as given, so a null or empty
    /// dictionary reaches the repository as it is.
    /// </summary>
    public IProveedoresCrea.Proveedor Ejecuta(string p_empgrupo_cod,
                                              string p_emp_cod,
                                              string p_sf_ggclipr,
                                              string p_ggclipr_nom,
                                              string p_rsocial_cod,
                                              string p_web,
                                              string p_portes_pd,
                                              string p_albval_sn,
                                              string p_detaliva_sn,
                                              int p_tipfactalb,
                                              int p_gvfacnivel_cod,
                                              int? p_n_copfactu,
                                              int? p_n_copfaccli,
                                              DateTime? p_f_alta,
                                              DateTime? p_f_baja,
                                              string p_ncodprove,
                                              string p_ggmenvio_cod,
                                              string p_ggvehiculo_cod,
                                              string p_monedas_cod,
                                              string p_ggestado_cod,
                                              int? p_central_cod,
                                              string p_gatariftip_def,
                                              string p_idiomas_cod,
                                              int? p_gvagente_cod,
                                              int p_ggclipr_fac,
                                              string p_gaunitip_pr,
                                              string p_factutipo_cod,
                                              string p_ggalbtip_cod,
                                              string p_ggfacagrup_cod,
                                              string p_modo_firma_fact,
                                              string p_rsocial_nom,
                                              IDictionary<string, string> p_ggcliclasi,
                                              IDictionary<string, string> p_ggcliprobs) {
      // The lambda's return value comes back through the inherited Ejecuta, so ggclipr_cod is the
      // number CreaProveedor produced. If either check throws, the insert is never reached.
      int ggclipr_cod = Ejecuta(() =>
                              {
                                IRepositorioDeProveedores.VerificacionDatos verificaEmpresa = repositorio.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                                switch (verificaEmpresa)
                                {
                                  case IRepositorioDeProveedores.VerificacionDatos.NoCorrecto: throw new NoExisteException();
                                }

                                // The Salesforce code is checked only after the company passes, so
                                // for an unknown company this lookup never runs. A NoCorrecto here
                                // raises the same exception type as a missing company.
                                IRepositorioDeProveedores.VerificacionCodigoSf verificaSf = repositorio.VerificaCodigoSf(p_empgrupo_cod, p_emp_cod, p_sf_ggclipr, "GGCLIPR");
                                switch (verificaSf)
                                {
                                  case IRepositorioDeProveedores.VerificacionCodigoSf.NoCorrecto: throw new NoExisteException();
                                }

                                // The 33 arguments are positional, and their order is the only
                                // link between each value and its meaning. Many neighbours share
                                // the string type, so swapping two of them would still compile.
                                return repositorio.CreaProveedor(p_empgrupo_cod, p_emp_cod, p_sf_ggclipr, p_ggclipr_nom, p_rsocial_cod, p_web, p_portes_pd, p_albval_sn, p_detaliva_sn, p_tipfactalb, p_gvfacnivel_cod, p_n_copfactu, p_n_copfaccli, p_f_alta, p_f_baja, p_ncodprove, p_ggmenvio_cod, p_ggvehiculo_cod, p_monedas_cod, p_ggestado_cod, p_central_cod, p_gatariftip_def, p_idiomas_cod, p_gvagente_cod, p_ggclipr_fac, p_gaunitip_pr, p_factutipo_cod, p_ggalbtip_cod, p_ggfacagrup_cod, p_modo_firma_fact, p_rsocial_nom, p_ggcliclasi, p_ggcliprobs);
                              });

      // Target-typed new builds the declared return type, IProveedoresCrea.Proveedor, from the
      // single number.
      return new(ggclipr_cod);
    }
  }
}
