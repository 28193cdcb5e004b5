/*
 * Updates one address of a supplier from JSON Patch operations, with the address chosen by a value
 * of the interface's type enum. The supplier is verified first, and a NoCorrecto result throws
 * NoExisteException; otherwise the repository applies the patch inside the inherited Ejecuta
 * wrapper.
 */
using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Modelos;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Utilidades;

namespace Dalrazo.Api.Salesforce.CasosDeUso.Proveedores
{
  [CasoDeUso(typeof(IProveedoresActualizaDireccion), ServiceLifetime.Scoped)]
  public class ProveedoresActualizaDireccion : CasoDeUso, IProveedoresActualizaDireccion
  {
    private readonly IRepositorioDeProveedores repositorio;
    public ProveedoresActualizaDireccion(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeProveedores p_repositorio) : base(p_unidadDeTrabajo)
      => repositorio = p_repositorio;

    public void Ejecuta(string p_empgrupo_cod,
                        string p_emp_cod,
                        int p_ggclipr_cod,
                        IProveedoresActualizaDireccion.ProveedoresActualizaDirecciontipoParametro p_tipo,
                        JsonPatchOperacion[] p_peticion)
      => Ejecuta(() =>
                 {
                   IRepositorioDeProveedores.VerificacionDatos verificaProveedor = repositorio.VerificaProveedor(p_empgrupo_cod, p_ggclipr_cod);

                   switch (verificaProveedor)
                   {
                     case IRepositorioDeProveedores.VerificacionDatos.NoCorrecto: throw new NoExisteException();
                   }

                   // The address type goes through the ValorEnum extension rather than as the enum
                   // itself, so the repository gets whatever value that helper yields. The company
                   // code again comes before the supplier number.
                   repositorio.ActualizaDireccion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_tipo.ValorEnum(), p_peticion);
                 });
  }
}
