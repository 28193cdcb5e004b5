using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Xunit;

namespace Dalrazo.Api.Salesforce.Pruebas
{
    /// <summary>
    /// El host real, con su Program, sobre la base de datos que prepara stubs/erp/erp.sh (grupo GRUPO, empresa EMP1).
    /// </summary>
    public class Api : WebApplicationFactory<Program>
    {
        /// <summary>
        /// Cliente HTTP con la sesión iniciada con el token de la configuración del host.
        /// </summary>
        public HttpClient ClienteConSesion()
        {
            // Every test client gets its own HttpClient from the shared host; only the
            // Authorization header is set here.
            HttpClient l_cliente = CreateClient();
            // The token comes from the host's own configuration, so the tests keep no copy of it.
            // If that key is missing or empty, the host accepts no session and every request from
            // this client gets 401.
            l_cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Configuracion["Autenticacion:Token"]);
            return l_cliente;
        }

        /// <summary>
        /// Un código nuevo en cada llamada, para que las pruebas pasen otra vez sobre la misma base de datos.
        /// </summary>
        public static string Codigo() => Guid.NewGuid().ToString("N")[..12];

        /// <summary>
        /// El primer valor que lee la consulta ($1, $2... son los parámetros), o null.
        /// </summary>
        public object Valor(string p_sql, params object[] p_parametros)
        {
            using NpgsqlConnection l_conexion = new(Configuracion.GetConnectionString("Erp"));
            l_conexion.Open();
            using NpgsqlCommand l_comando = new(p_sql, l_conexion);
            foreach (object l_parametro in p_parametros)
            {
                // The parameters have no name, so Npgsql binds them by position to $1, $2… in the
                // order given.
                l_comando.Parameters.Add(new NpgsqlParameter { Value = l_parametro });
            }
            // count(*) comes back as a long, which is why the tests compare counts with 1L and 0L.
            object l_valor = l_comando.ExecuteScalar();
            // No row gives null and a SQL NULL gives DBNull; both reach the caller as null, so
            // tests can use Assert.Null.
            return l_valor is DBNull ? null : l_valor;
        }

        /// <summary>
        /// Crea un cliente o proveedor (<paramref name="p_recurso"/>: clientes o proveedores) con una razón social nueva y devuelve su código.
        /// </summary>
        public async Task<int> Crea(string p_recurso)
        {
            // Only the two fields the create route requires are sent, each with a new code, so
            // repeated runs do not collide.
            HttpResponseMessage l_respuesta = await ClienteConSesion().PostAsJsonAsync($"/{p_recurso}/GRUPO?emp_cod=EMP1", new { sf_ggclipr = Codigo(), rsocial_cod = Codigo() });
            // Throws here on any non-2xx answer, so a broken setup fails at creation and not at a
            // later assertion.
            l_respuesta.EnsureSuccessStatusCode();
            return (await l_respuesta.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("ggclipr_cod").GetInt32();
        }

        /// <summary>
        /// Resolving from Services starts the host if no client has started it yet.
        /// </summary>
        private IConfiguration Configuracion => Services.GetRequiredService<IConfiguration>();
    }

    /// <summary>
    /// Base de las clases de pruebas: el host, que todas comparten, y un cliente con la sesión iniciada.
    /// </summary>
    public abstract class PruebasDeApi
    {
        protected readonly Api api;

        protected readonly HttpClient cliente;

        protected PruebasDeApi(Api p_api)
        {
            api = p_api;
            // xUnit builds a new instance for each test, so each test gets a new client on the one
            // shared host.
            cliente = p_api.ClienteConSesion();
        }
    }

    /// <summary>
    /// Todas las pruebas usan un mismo host.
    /// </summary>
    [CollectionDefinition(nameof(Api))]
    public class ColeccionApi : ICollectionFixture<Api>
    {
    }
}
