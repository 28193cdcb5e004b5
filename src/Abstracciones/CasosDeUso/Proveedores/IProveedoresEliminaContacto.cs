namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores
{
    /// <summary>
    /// Caso de uso Proveedores. Elimina un contacto.
    /// </summary>
    public interface IProveedoresEliminaContacto
    {
        void Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, string p_emp_cod);
    }
}
