using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta
{
    /// <summary>
    /// Caso de uso OfertasVenta. Actualiza una revisión.
    /// </summary>
    public interface IOfertasVentaActualizaRevision
    {
        /// <param name="p_empgrupo_cod">Grupo de empresas.</param>
        /// <param name="p_emp_cod">Empresa.</param>
        /// <param name="p_ggofetip_cod">Tipo de oferta.</param>
        /// <param name="p_n_ofe">Número de oferta.</param>
        /// <param name="p_n_revision">Número de revisión.</param>
        /// <param name="p_peticion">Operaciones JSON Patch sobre la revisión.</param>
        void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, JsonPatchOperacion[] p_peticion);
    }
}
