/*
 * Looks up companies and Salesforce codes in the database and reports each outcome as an enum
 * value for the repositories that consume it.
 */
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Modelos;
using static Dalrazo.Api.Salesforce.Abstracciones.Repositorios.IRepositorioDeValidaciones;

namespace Dalrazo.Api.Salesforce.Repositorios
{
    /// <summary>
    /// Validaciones comunes: empresa y códigos de Salesforce.
    /// </summary>
    public class RepositorioDeValidaciones : Repositorio, IRepositorioDeValidaciones
    {
        public RepositorioDeValidaciones(IUnidadDeTrabajo p_unidadDeTrabajo) : base(p_unidadDeTrabajo)
        {
        }

        /// <summary>
        /// A missing empresa row yields NoExisteEmpresa rather than a generic failure.
        /// </summary>
        public VerificacionDatos VerificaEmpresa(string p_empgrupo_cod, string p_emp_cod)
            => Existe("SELECT 1 FROM empresa WHERE empgrupo_cod = @empgrupo_cod AND emp_cod = @emp_cod", new { empgrupo_cod = p_empgrupo_cod, emp_cod = p_emp_cod })
                ? VerificacionDatos.Correcto
                : VerificacionDatos.NoExisteEmpresa;

        /// <summary>
        /// Correcto means the code is free. Either no code was given, so the short-circuit skips
        /// the query, or no sfcodigo row holds it for that group, company and table. An already
        /// registered code yields Existe.
        /// </summary>
        public VerificacionCodigoSf VerificaCodigoSf(string p_empgrupo_cod, string p_emp_cod, string p_sf_cod, string p_tabla)
            => p_sf_cod is null
               || !Existe("SELECT 1 FROM sfcodigo WHERE empgrupo_cod = @empgrupo_cod AND emp_cod = @emp_cod AND tabla = @tabla AND sf_cod = @sf_cod",
                          new { empgrupo_cod = p_empgrupo_cod, emp_cod = p_emp_cod, tabla = p_tabla, sf_cod = p_sf_cod })
                ? VerificacionCodigoSf.Correcto
                : VerificacionCodigoSf.Existe;
    }
}
