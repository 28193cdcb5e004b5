namespace Dalrazo.Api.Salesforce.Modulo.Recursos.CasosDeUso.Proveedores
{
    /// <summary>
    /// Textos del caso de uso Proveedores. Elimina contacto: los mismos que al actualizarlo.
    /// </summary>
    public static class ProveedoresEliminaContacto
    {
        public const string Proveedor = ProveedoresActualizaContacto.Proveedor;

        public const string Contacto = ProveedoresActualizaContacto.Contacto;
    }
}
