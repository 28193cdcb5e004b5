/*
 * Creates an address under an Rsocial record and returns the generated address code in the
 * interface's Direccion model. The Rsocial code is verified first, and NoCorrecto throws
 * NoExisteException. Then CreaDireccion receives the twelve request values and returns the new
 * code as a string, all inside the inherited Ejecuta wrapper.
 */
using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Rsocial;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Modelos;

namespace Dalrazo.Api.Salesforce.CasosDeUso.Rsocial
{
  [CasoDeUso(typeof(IRsocialCreaDireccion), ServiceLifetime.Scoped)]
  public class RsocialCreaDireccion : CasoDeUso, IRsocialCreaDireccion
  {
    private readonly IRepositorioDeRsocial repositorio;
    public RsocialCreaDireccion(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeRsocial p_repositorio) : base(p_unidadDeTrabajo)
      => repositorio = p_repositorio;

    /// <summary>
    /// All twelve values are strings, passed on in this same order, so a misplaced argument would
    /// still compile.
    /// </summary>
    public IRsocialCreaDireccion.Direccion Ejecuta(string p_rsocial_cod,
                                                   string p_rscodir_nom,
                                                   string p_dir,
                                                   string p_cod_postal,
                                                   string p_iso_cod,
                                                   string p_provi_cod,
                                                   string p_poblac_cod,
                                                   string p_poblac_nom,
                                                   string p_telefonos,
                                                   string p_telefax,
                                                   string p_e_mail,
                                                   string p_ggmenvio_cod) {
      // The lambda's string comes back through the inherited Ejecuta, so rsocdir_cod is the code
      // CreaDireccion produced. When the check throws, CreaDireccion is never reached.
      string rsocdir_cod = Ejecuta(() =>
                             {
                               switch (repositorio.VerificaRsocial(p_rsocial_cod))
                               {
                                 case IRepositorioDeRsocial.VerificacionRsocial.NoCorrecto: throw new NoExisteException();
                               }
                               return repositorio.CreaDireccion(p_rsocial_cod, p_rscodir_nom, p_dir, p_cod_postal, p_iso_cod, p_provi_cod, p_poblac_cod, p_poblac_nom, p_telefonos, p_telefax, p_e_mail, p_ggmenvio_cod);
                             });

      // Target-typed new wraps that code in IRsocialCreaDireccion.Direccion.
      return new(rsocdir_cod);
    }
  }
}
