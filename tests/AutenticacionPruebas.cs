/*
 * Checks that the host answers 401 both to a request with no bearer token and to one whose token
 * differs from the configured one.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xunit;

namespace Dalrazo.Api.Salesforce.Pruebas
{
    [Collection(nameof(Api))]
    public class AutenticacionPruebas : PruebasDeApi
    {
        public AutenticacionPruebas(Api p_api) : base(p_api)
        {
        }

        [Fact]
        public async Task SinTokenOConOtroTokenResponde401()
        {
            // A plain client from the factory, without the Authorization header that
            // ClienteConSesion adds.
            HttpClient l_cliente = api.CreateClient();

            HttpResponseMessage l_sinToken = await l_cliente.DeleteAsync("/clientes/GRUPO/1/direcciones/FAC?emp_cod=EMP1");
            // The same delete again, now with a bearer token that is not the configured one.
            l_cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", "otro-token");
            HttpResponseMessage l_otroToken = await l_cliente.DeleteAsync("/clientes/GRUPO/1/direcciones/FAC?emp_cod=EMP1");

            Assert.Equal(HttpStatusCode.Unauthorized, l_sinToken.StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, l_otroToken.StatusCode);
        }
    }
}
