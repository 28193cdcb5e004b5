/*
 * Applies JSON Patch operations to one address of the Rsocial record identified by p_rsocial_cod.
 * Only the Rsocial code is verified before the write, and a NoCorrecto result throws
 * NoExisteException. The address code p_rsocdir_cod goes to the repository without a check of its
 * own.
 */
using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Rsocial;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Modelos;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.CasosDeUso.Rsocial
{
  [CasoDeUso(typeof(IRsocialActualizaDireccion), ServiceLifetime.Scoped)]
  public class RsocialActualizaDireccion : CasoDeUso, IRsocialActualizaDireccion
  {
    private readonly IRepositorioDeRsocial repositorio;
    public RsocialActualizaDireccion(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeRsocial p_repositorio) : base(p_unidadDeTrabajo)
      => repositorio = p_repositorio;

    public void Ejecuta(string p_rsocial_cod, string p_rsocdir_cod, JsonPatchOperacion[] p_peticion)
      => Ejecuta(() =>
                 {
                   // Any result other than NoCorrecto lets the patch go ahead.
                   switch (repositorio.VerificaRsocial(p_rsocial_cod))
                   {
                     case IRepositorioDeRsocial.VerificacionRsocial.NoCorrecto: throw new NoExisteException();
                   }
                   repositorio.ActualizaDireccion(p_rsocial_cod, p_rsocdir_cod, p_peticion);
                 });
  }
}
