using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores
{
    /// <summary>
    /// Caso de uso Proveedores. Actualiza un proveedor.
    /// </summary>
    public interface IProveedoresActualiza
    {
        void Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, JsonPatchOperacion[] p_peticion);
    }
}
