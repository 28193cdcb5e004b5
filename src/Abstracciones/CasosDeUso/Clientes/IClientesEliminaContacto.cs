namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes
{
    /// <summary>
    /// Caso de uso Clientes. Elimina un contacto.
    /// </summary>
    public interface IClientesEliminaContacto
    {
        void Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, string p_emp_cod);
    }
}
