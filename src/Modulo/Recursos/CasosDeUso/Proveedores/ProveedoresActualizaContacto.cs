namespace Dalrazo.Api.Salesforce.Modulo.Recursos.CasosDeUso.Proveedores
{
    /// <summary>
    /// Textos del caso de uso Proveedores. Actualiza contacto.
    /// </summary>
    public static class ProveedoresActualizaContacto
    {
        public const string Proveedor = "No existe el proveedor.";

        public const string Contacto = "No existe el contacto del proveedor.";
    }
}
