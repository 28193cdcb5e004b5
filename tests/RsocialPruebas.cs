/*
 * Integration tests for the address endpoints under /rsocial: creating an address with POST and
 * editing one with a JSON Patch array. Each test uses the helper to get a fresh client whose razón
 * social already has address 1. It then calls the API through the shared HTTP client and checks
 * the status code and the stored rows with SQL through api.Valor.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalrazo.Api.Salesforce.Pruebas
{
    /// <summary>
    /// xUnit runs tests in the same collection one at a time, and they share that collection's
    /// fixture.
    /// </summary>
    [Collection(nameof(Api))]
    public class RsocialPruebas : PruebasDeApi
    {
        public RsocialPruebas(Api p_api) : base(p_api)
        {
        }

        [Fact]
        public async Task CreaDireccionConElSiguienteCodigoDeLaRazonSocial()
        {
            // The helper already created address 1, so the next code assigned should be 2.
            string l_rsocial = await RsocialDeClienteConDireccion();

            HttpResponseMessage l_respuesta = await cliente.PostAsJsonAsync($"/rsocial/{l_rsocial}/direcciones", new { rscodir_nom = "Almacén", dir = "Polígono Sur 4" });

            Assert.Equal(HttpStatusCode.Created, l_respuesta.StatusCode);
            Assert.Equal("2", (await l_respuesta.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("rsocdir_cod").GetString());
            // concat_ws checks the name and the address line of the new row in a single query.
            Assert.Equal("Almacén|Polígono Sur 4", api.Valor("SELECT concat_ws('|', rscodir_nom, dir) FROM rsocdir WHERE rsocial_cod = $1 AND rsocdir_cod = '2'", l_rsocial));
        }

        [Fact]
        public async Task ActualizaDireccionConJsonPatch()
        {
            string l_rsocial = await RsocialDeClienteConDireccion();

            // The two operations apply together: one sets telefonos and the other clears dir.
            HttpResponseMessage l_respuesta = await cliente.PatchAsJsonAsync($"/rsocial/{l_rsocial}/direcciones/1", new[]
            {
                new { op = "replace", path = "/telefonos", value = "944111222" },
                new { op = "remove", path = "/dir", value = (string)null },
            });

            Assert.Equal(HttpStatusCode.NoContent, l_respuesta.StatusCode);
            // PostgreSQL turns the boolean from dir IS NULL into 't' when it is joined as text.
            Assert.Equal("944111222|t", api.Valor("SELECT concat_ws('|', telefonos, dir IS NULL) FROM rsocdir WHERE rsocial_cod = $1 AND rsocdir_cod = '1'", l_rsocial));
        }

        [Fact]
        public async Task RazonSocialQueNoExisteResponde404()
        {
            // No client is created for this code, so the razón social has no row.
            string l_rsocial = Api.Codigo();

            HttpResponseMessage l_crea = await cliente.PostAsJsonAsync($"/rsocial/{l_rsocial}/direcciones", new { dir = "Calle" });
            // The empty patch document leaves the missing razón social as the only cause of the
            // 404.
            HttpResponseMessage l_actualiza = await cliente.PatchAsJsonAsync($"/rsocial/{l_rsocial}/direcciones/1", new object[0]);

            Assert.Equal(HttpStatusCode.NotFound, l_crea.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, l_actualiza.StatusCode);
        }

        [Fact]
        public async Task CampoMasLargoQueSuMaximoORutaQueNoEsUnCampoResponden400SinCambiarNada()
        {
            string l_rsocial = await RsocialDeClienteConDireccion();

            // Per the test name, six characters are more than iso_cod allows.
            HttpResponseMessage l_largo = await cliente.PostAsJsonAsync($"/rsocial/{l_rsocial}/direcciones", new { iso_cod = "ESPANA" });
            // rsocial_cod is the key, not an editable field.
            HttpResponseMessage l_ruta = await cliente.PatchAsJsonAsync($"/rsocial/{l_rsocial}/direcciones/1", new[] { new { op = "replace", path = "/rsocial_cod", value = "OTRA" } });

            Assert.Equal(HttpStatusCode.BadRequest, l_largo.StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, l_ruta.StatusCode);
            // Only the SOC address from the helper remains; count(*) comes back as a long.
            Assert.Equal(1L, api.Valor("SELECT count(*) FROM rsocdir WHERE rsocial_cod = $1", l_rsocial));
        }

        /// <summary>
        /// La razón social de un cliente nuevo, con su dirección SOC (la 1).
        /// </summary>
        private async Task<string> RsocialDeClienteConDireccion()
        {
            int l_codigo = await api.Crea("clientes");
            // The SOC address posted here becomes rsocdir code 1. Its response is not checked.
            await cliente.PostAsJsonAsync($"/clientes/GRUPO/{l_codigo}/direcciones?emp_cod=EMP1", new { tipo = "SOC", dir = "Calle Mayor 1" });
            return (string)api.Valor("SELECT rsocial_cod FROM ggclipr WHERE empgrupo_cod = 'GRUPO' AND ggclipr_cod = $1", l_codigo);
        }
    }
}
