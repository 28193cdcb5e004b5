using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.OfertasVenta
{
    /// <summary>
    /// Caso de uso OfertasVenta. Actualiza una línea.
    /// </summary>
    public interface IOfertasVentaActualizaLinea
    {
        void Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin,
                     JsonPatchOperacion[] p_peticion);
    }
}
