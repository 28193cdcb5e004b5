using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Salesforce.Pruebas
{
    /// <summary>
    /// El host real, con su Program, sobre la base de datos que prepara stubs/erp/erp.sh.
    /// </summary>
    public class Api : WebApplicationFactory<Program>
    {
        /// <summary>
        /// Cliente HTTP con la sesión iniciada con el token de la configuración del host.
        /// </summary>
        public HttpClient ClienteConSesion()
        {
            HttpClient l_cliente = CreateClient();
            l_cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Services.GetRequiredService<IConfiguration>()["Autenticacion:Token"]);
            return l_cliente;
        }
    }
}
