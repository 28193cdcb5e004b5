/*
 * Updates one contact of a supplier with JSON Patch operations. Two checks run in order: first the
 * supplier by group and number, then the contact by group, supplier, contact type code and name.
 * Each NoCorrecto result aborts with a NoExisteException that carries a different resource text,
 * so the two failures can be told apart. Only after both checks pass does the repository apply the
 * patch, inside the inherited Ejecuta wrapper.
 */
using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Modelos;
using Dalrazo.Jsons.Modelos;

using RecursosProveedoresActualizaContacto = Dalrazo.Api.Salesforce.Modulo.Recursos.CasosDeUso.Proveedores.ProveedoresActualizaContacto;

namespace Dalrazo.Api.Salesforce.CasosDeUso.Proveedores
{
  [CasoDeUso(typeof(IProveedoresActualizaContacto), ServiceLifetime.Scoped)]
  public class ProveedoresActualizaContacto : CasoDeUso, IProveedoresActualizaContacto
  {
    private readonly IRepositorioDeProveedores repositorio;
    public ProveedoresActualizaContacto(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeProveedores p_repositorio) : base(p_unidadDeTrabajo)
      => repositorio = p_repositorio;

    public void Ejecuta(string p_empgrupo_cod,
                        int p_ggclipr_cod,
                        string p_contactip_cod,
                        string p_nombre,
                        string p_emp_cod,
                        JsonPatchOperacion[] p_peticion)
      => Ejecuta(() =>
                 {
                   // The supplier is checked before the contact, so a missing supplier is reported
                   // with the supplier text even when the contact check would also fail.
                   switch (repositorio.VerificaProveedor(p_empgrupo_cod, p_ggclipr_cod))
                   {
                     case IRepositorioDeProveedores.VerificacionDatos.NoCorrecto: throw new NoExisteException(RecursosProveedoresActualizaContacto.Proveedor);
                   }

                   switch (repositorio.VerificaContactoProveedor(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre))
                   {
                     case IRepositorioDeProveedores.VerificacionDatos.NoCorrecto: throw new NoExisteException(RecursosProveedoresActualizaContacto.Contacto);
                   }

                   repositorio.ActualizaContacto(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_peticion);
                 });
  }
}
