/*
 * Adds a contact to a supplier. The supplier is verified by group and number, and then the contact
 * type code is verified on its own. A NoCorrecto result from either check throws
 * NoExisteException. Only after both checks pass does the repository insert the contact with all
 * request values, inside the inherited Ejecuta wrapper.
 */
using System.Collections.Generic;

using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.CasosDeUso.Modelos;

namespace Dalrazo.Api.Salesforce.CasosDeUso.Proveedores
{
  [CasoDeUso(typeof(IProveedoresCreaContacto), ServiceLifetime.Scoped)]
  public class ProveedoresCreaContacto : CasoDeUso, IProveedoresCreaContacto
  {
    private readonly IRepositorioDeProveedores repositorio;
    public ProveedoresCreaContacto(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeProveedores p_repositorio) : base(p_unidadDeTrabajo)
      => repositorio = p_repositorio;

    public void Ejecuta(string p_empgrupo_cod,
                        int p_ggclipr_cod,
                        string p_emp_cod,
                        string p_sf_cod,
                        string p_contactip_cod,
                        string p_nombre,
                        string p_telefonos,
                        string p_telefax,
                        string p_e_mail,
                        string p_comentario,
                        string p_telefmovil,
                        string p_rsocdir_cod,
                        IDictionary<string, string> p_rsoccontacla)
      => Ejecuta(() =>
                 {
                   switch (repositorio.VerificaProveedor(p_empgrupo_cod, p_ggclipr_cod))
                   {
                     case IRepositorioDeProveedores.VerificacionDatos.NoCorrecto: throw new NoExisteException();
                   }
                   // This check receives only the contact type code, with no group, supplier or
                   // name.
                   switch (repositorio.VerificaContacto(p_contactip_cod))
                   {
                     case IRepositorioDeProveedores.VerificacionDatos.NoCorrecto: throw new NoExisteException();
                   }


                   // Nothing is returned, so unlike the supplier and address creation cases, the
                   // caller gets no generated key back. Here the company code follows the supplier
                   // number.
                   repositorio.CreaContacto(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, p_sf_cod, p_contactip_cod, p_nombre, p_telefonos, p_telefax, p_e_mail, p_comentario, p_telefmovil, p_rsocdir_cod, p_rsoccontacla);
                 });
  }
}
