using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes
{
    /// <summary>
    /// Caso de uso Clientes. Actualiza un cliente.
    /// </summary>
    public interface IClientesActualiza
    {
        void Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, JsonPatchOperacion[] p_peticion);
    }
}
