namespace Dalrazo.Api.Salesforce.Modulo.Recursos.CasosDeUso.Clientes
{
    /// <summary>
    /// Textos del caso de uso Clientes. Actualiza contacto.
    /// </summary>
    public static class ClientesActualizaContacto
    {
        public const string Cliente = "No existe el cliente.";

        public const string Contacto = "No existe el contacto del cliente.";
    }
}
