/*
 * Updates an existing supplier from a list of JSON Patch operations. The supplier is first checked
 * by group code and supplier number, and only if that check does not return NoCorrecto is the
 * patch handed to the repository. Both steps run inside the inherited Ejecuta wrapper, whose base
 * received the unit of work.
 */
using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Modelos;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.CasosDeUso.Proveedores
{
  [CasoDeUso(typeof(IProveedoresActualiza), ServiceLifetime.Scoped)]
  public class ProveedoresActualiza : CasoDeUso, IProveedoresActualiza
  {
    private readonly IRepositorioDeProveedores repositorio;
    public ProveedoresActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeProveedores p_repositorio) : base(p_unidadDeTrabajo)
      => repositorio = p_repositorio;

    public void Ejecuta(string p_empgrupo_cod,
                        int p_ggclipr_cod,
                        string p_emp_cod,
                        JsonPatchOperacion[] p_peticion)
      => Ejecuta(() =>
                 {
                   IRepositorioDeProveedores.VerificacionDatos verificaProveedor = repositorio.VerificaProveedor(p_empgrupo_cod, p_ggclipr_cod);

                   // Only NoCorrecto stops the update, with a NoExisteException; any other result
                   // falls through to the write.
                   switch (verificaProveedor)
                   {
                     case IRepositorioDeProveedores.VerificacionDatos.NoCorrecto: throw new NoExisteException();
                   }

                   // The repository takes the company code before the supplier number, which is
                   // not the order of Ejecuta's own parameters.
                   repositorio.ActualizaProveedor(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_peticion);
                 });
  }
}
