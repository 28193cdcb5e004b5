/*
 * Exercises the sales offer endpoints over HTTP and checks the stored ggofe, ggofecap and ggofelin
 * rows through Api.Valor. Each offer comes from Oferta, a type OV offer with two chapters of two
 * lines for a freshly created client, so totals start at 109 and each change can be traced in
 * numbers. Ruta builds the path of revision 1, and Revision reads one SQL expression from that
 * revision's ggofe row; NuevaOferta gives each test its own offer number.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalrazo.Api.Salesforce.Pruebas
{
    [Collection(nameof(Api))]
    public class OfertasVentaPruebas : PruebasDeApi
    {
        public OfertasVentaPruebas(Api p_api) : base(p_api)
        {
        }

        #region Trabajos

        [Fact]
        public async Task CreaOfertaConSusCapitulosYLineasNumerados()
        {
            int l_cliente = await api.Crea("clientes");
            string l_quote = Api.Codigo();

            // The company goes in the route here, unlike the client endpoints that take emp_cod as
            // a query parameter.
            HttpResponseMessage l_respuesta = await cliente.PostAsJsonAsync("/ofertas-venta/GRUPO/EMP1", Oferta(l_cliente, l_quote));

            Assert.Equal(HttpStatusCode.Created, l_respuesta.StatusCode);
            JsonElement l_oferta = await l_respuesta.Content.ReadFromJsonAsync<JsonElement>();
            int l_n_ofe = l_oferta.GetProperty("n_ofe").GetInt32();
            // A new offer starts at revision 1, and its total i_ofeext is the sum of the four line
            // amounts: 25 + 9 + 60 + 15 = 109.
            Assert.Equal((1, 109m), (l_oferta.GetProperty("n_revision").GetInt32(), l_oferta.GetProperty("i_ofeext").GetDecimal()));
            // Pairs each chapter's orden with its lines' n_lin: chapters are numbered from 1 and
            // lines restart at 1 in each chapter.
            Assert.Equal("1:1,1:2,2:1,2:2", string.Join(",", l_oferta.GetProperty("capitulos").EnumerateArray().SelectMany(p_capitulo =>
                p_capitulo.GetProperty("lineas").EnumerateArray().Select(p_linea => $"{p_capitulo.GetProperty("orden")}:{p_linea.GetProperty("n_lin")}"))));
            Assert.Equal($"{l_quote}|{l_cliente}|109|WEB|Mano de obra|60", api.Valor(
                "SELECT concat_ws('|', o.sf_quote, o.ggclipr_cod, o.i_ofeext, o.ggofeclasi->>'CANAL', c.descrip, l.i_netoext) FROM ggofe o " +
                "JOIN ggofecap c USING (empgrupo_cod, emp_cod, ggofetip_cod, n_ofe, n_revision) JOIN ggofelin l USING (empgrupo_cod, emp_cod, ggofetip_cod, n_ofe, n_revision, capitulo) " +
                "WHERE o.ggofetip_cod = 'OV' AND o.n_ofe = $1 AND c.capitulo = 2 AND l.n_lin = 1", l_n_ofe));
            // The quote is mapped once in sfcodigo, under table REVISION.
            Assert.Equal(1L, api.Valor("SELECT count(*) FROM sfcodigo WHERE tabla = 'REVISION' AND sf_cod = $1", l_quote));
        }

        [Fact]
        public async Task ActualizaRevisionConJsonPatch()
        {
            int l_n_ofe = await NuevaOferta();

            HttpResponseMessage l_respuesta = await cliente.PatchAsJsonAsync($"{Ruta(l_n_ofe)}", new[] { new { op = "replace", path = "/ggestado_cod", value = "ACEP" } });

            Assert.Equal(HttpStatusCode.NoContent, l_respuesta.StatusCode);
            // Revision reads the column back from revision 1 of the offer.
            Assert.Equal("ACEP", Revision(l_n_ofe, "ggestado_cod"));
        }

        [Fact]
        public async Task EliminaRevisionConSusCapitulosYLineas()
        {
            int l_n_ofe = await NuevaOferta();

            HttpResponseMessage l_respuesta = await cliente.DeleteAsync(Ruta(l_n_ofe));

            Assert.Equal(HttpStatusCode.NoContent, l_respuesta.StatusCode);
            // Adds the row counts of the three tables for the offer number; 0 means the header,
            // its chapters and its lines were all deleted.
            Assert.Equal(0L, api.Valor("SELECT (SELECT count(*) FROM ggofe WHERE ggofetip_cod = 'OV' AND n_ofe = $1) + (SELECT count(*) FROM ggofecap WHERE ggofetip_cod = 'OV' AND n_ofe = $1) " +
                                       "+ (SELECT count(*) FROM ggofelin WHERE ggofetip_cod = 'OV' AND n_ofe = $1)", l_n_ofe));
        }

        [Fact]
        public async Task ActualizaDireccionDeFacturacionYDeEnvio()
        {
            int l_n_ofe = await NuevaOferta();

            // Billing uses replace and shipping uses add; both set rsocdir_cod, with the route's
            // type in mixed case.
            HttpResponseMessage l_facturacion = await cliente.PatchAsJsonAsync($"{Ruta(l_n_ofe)}/direcciones/Fac", new[] { new { op = "replace", path = "/rsocdir_cod", value = "3" } });
            HttpResponseMessage l_envio = await cliente.PatchAsJsonAsync($"{Ruta(l_n_ofe)}/direcciones/Env", new[] { new { op = "add", path = "/rsocdir_cod", value = "4" } });

            Assert.Equal(HttpStatusCode.NoContent, l_facturacion.StatusCode);
            Assert.Equal(HttpStatusCode.NoContent, l_envio.StatusCode);
            // The billing and shipping columns of revision 1 hold 3 and 4.
            Assert.Equal("3|4", Revision(l_n_ofe, "concat_ws('|', rsocdir_fac, rscodir_env)"));
        }

        [Fact]
        public async Task CreaLineaConSuImporteYElTotalDeLaRevision()
        {
            int l_n_ofe = await NuevaOferta();

            // Three units at 20 with a 10% discount: 3 × 20 = 60, less 10% gives 54.
            HttpResponseMessage l_respuesta = await cliente.PostAsJsonAsync($"{Ruta(l_n_ofe)}/capitulos/2/lineas",
                                                                             new { sf_ggofelin = Api.Codigo(), gaart_cod = "PINT", c_uni1 = 3, pr_precio = 20, pj_dtomed = 10 });
            // A line with neither price nor amount.
            HttpResponseMessage l_sinPrecio = await cliente.PostAsJsonAsync($"{Ruta(l_n_ofe)}/capitulos/2/lineas", new { sf_ggofelin = Api.Codigo(), gaart_cod = "REGALO", c_uni1 = 5 });

            Assert.Equal(HttpStatusCode.Created, l_respuesta.StatusCode);
            JsonElement l_linea = await l_respuesta.Content.ReadFromJsonAsync<JsonElement>();
            Assert.Equal((3, 54m), (l_linea.GetProperty("n_lin").GetInt32(), l_linea.GetProperty("i_netoext").GetDecimal()));
            // Without a price the amount is 0.
            Assert.Equal(0m, (await l_sinPrecio.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("i_netoext").GetDecimal());
            // The total becomes 109 + 54 + 0 = 163, so each new line's amount is added to the
            // revision.
            Assert.Equal(163m, Revision(l_n_ofe, "i_ofeext"));
        }

        [Fact]
        public async Task ActualizaLineaYElTotalDeLaRevision()
        {
            int l_n_ofe = await NuevaOferta();

            HttpResponseMessage l_respuesta = await cliente.PatchAsJsonAsync($"{Ruta(l_n_ofe)}/capitulos/1/lineas/2", new[] { new { op = "replace", path = "/i_netoext", value = 10 } });

            Assert.Equal(HttpStatusCode.NoContent, l_respuesta.StatusCode);
            // 109 − 9 + 10 = 110.
            Assert.Equal(110m, Revision(l_n_ofe, "i_ofeext"));
        }

        [Fact]
        public async Task EliminaLineaYElTotalDeLaRevision()
        {
            int l_n_ofe = await NuevaOferta();

            HttpResponseMessage l_respuesta = await cliente.DeleteAsync($"{Ruta(l_n_ofe)}/capitulos/2/lineas/1");

            Assert.Equal(HttpStatusCode.NoContent, l_respuesta.StatusCode);
            // The total drops to 109 − 60 = 49 and three of the four lines remain.
            Assert.Equal("49|3", Revision(l_n_ofe, "concat_ws('|', i_ofeext, (SELECT count(*) FROM ggofelin l WHERE l.ggofetip_cod = 'OV' AND l.n_ofe = ggofe.n_ofe))"));
        }

        #endregion

        #region Errores

        [Fact]
        public async Task EmpresaOClienteQueNoExistenResponden404()
        {
            int l_cliente = await api.Crea("clientes");

            // Three misses: an unknown company, a client code with no record, and a supplier's
            // code given as the client.
            HttpResponseMessage l_empresa = await cliente.PostAsJsonAsync("/ofertas-venta/GRUPO/NOEXISTE", Oferta(l_cliente, Api.Codigo()));
            HttpResponseMessage l_cliente404 = await cliente.PostAsJsonAsync("/ofertas-venta/GRUPO/EMP1", Oferta(999999, Api.Codigo()));
            // A supplier exists in ggclipr but is not accepted as an offer's client.
            HttpResponseMessage l_proveedor = await cliente.PostAsJsonAsync("/ofertas-venta/GRUPO/EMP1", Oferta(await api.Crea("proveedores"), Api.Codigo()));

            Assert.Equal(HttpStatusCode.NotFound, l_empresa.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, l_cliente404.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, l_proveedor.StatusCode);
        }

        [Fact]
        public async Task QuoteDeSalesforceYaUsadoResponde403SinCrearOtraOferta()
        {
            int l_cliente = await api.Crea("clientes");
            string l_quote = Api.Codigo();
            // The first post takes the quote; its status is not checked.
            await cliente.PostAsJsonAsync("/ofertas-venta/GRUPO/EMP1", Oferta(l_cliente, l_quote));

            HttpResponseMessage l_respuesta = await cliente.PostAsJsonAsync("/ofertas-venta/GRUPO/EMP1", Oferta(l_cliente, l_quote));

            // A reused quote answers 403, whereas a reused Salesforce client code answers 404.
            Assert.Equal(HttpStatusCode.Forbidden, l_respuesta.StatusCode);
            // Only the first offer was stored.
            Assert.Equal(1L, api.Valor("SELECT count(*) FROM ggofe WHERE sf_quote = $1", l_quote));
        }

        [Fact]
        public async Task RevisionQueNoExisteResponde404()
        {
            int l_n_ofe = await NuevaOferta();
            // Ruta ends in the revision number 1; dropping that last character and appending 2
            // points at revision 2, which was never created.
            string l_revision2 = Ruta(l_n_ofe)[..^1] + "2";

            HttpResponseMessage l_actualiza = await cliente.PatchAsJsonAsync(l_revision2, new[] { new { op = "replace", path = "/ggestado_cod", value = "ACEP" } });
            HttpResponseMessage l_direccion = await cliente.PatchAsJsonAsync($"{l_revision2}/direcciones/Fac", new[] { new { op = "replace", path = "/rsocdir_cod", value = "1" } });
            HttpResponseMessage l_elimina = await cliente.DeleteAsync(l_revision2);

            Assert.Equal(HttpStatusCode.NotFound, l_actualiza.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, l_direccion.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, l_elimina.StatusCode);
            // Revision 1 keeps a null ggestado_cod, so none of the failed calls reached it.
            Assert.Null(Revision(l_n_ofe, "ggestado_cod"));
        }

        [Fact]
        public async Task TipoDeDireccionQueNoEsFacNiEnvResponde400()
        {
            int l_n_ofe = await NuevaOferta();

            // Pag is neither Fac nor Env.
            HttpResponseMessage l_respuesta = await cliente.PatchAsJsonAsync($"{Ruta(l_n_ofe)}/direcciones/Pag", new[] { new { op = "replace", path = "/rsocdir_cod", value = "1" } });

            Assert.Equal(HttpStatusCode.BadRequest, l_respuesta.StatusCode);
        }

        #endregion

        /// <summary>
        /// Oferta de tipo OV con dos capítulos de dos líneas: 25 + 9 y 60 + 15, 109 en total.
        /// </summary>
        private static object Oferta(int p_ggclipr_cod, string p_sf_quote)
            => new
            {
                sf_quote = p_sf_quote, sf_oportunidad = Api.Codigo(), ggofetip_cod = "OV", ggclipr_cod = p_ggclipr_cod, f_ofe = "2026-12-01T00:00:00",
                ggofeclasi = new Dictionary<string, string> { ["CANAL"] = "WEB" },
                capitulos = new[]
                {
                    new { descrip = "Material", lineas = new[] { Linea("TORN-8", 25), Linea("TUER-8", 9) } },
                    new { descrip = "Mano de obra", lineas = new[] { Linea("MO", 60), Linea("DESPL", 15) } },
                },
            };

        /// <summary>
        /// One unit per line with the amount given directly, and a fresh Salesforce line code each
        /// time.
        /// </summary>
        private static object Linea(string p_gaart_cod, decimal p_i_netoext) => new { sf_ggofelin = Api.Codigo(), gaart_cod = p_gaart_cod, c_uni1 = 1, i_netoext = p_i_netoext };

        /// <summary>
        /// Crea una oferta para un cliente nuevo y devuelve su número.
        /// </summary>
        private async Task<int> NuevaOferta()
        {
            // A new client per offer keeps the offers of different tests apart.
            HttpResponseMessage l_respuesta = await cliente.PostAsJsonAsync("/ofertas-venta/GRUPO/EMP1", Oferta(await api.Crea("clientes"), Api.Codigo()));
            l_respuesta.EnsureSuccessStatusCode();
            return (await l_respuesta.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("n_ofe").GetInt32();
        }

        /// <summary>
        /// Always revision 1 of an OV offer in GRUPO and EMP1.
        /// </summary>
        private static string Ruta(int p_n_ofe) => $"/ofertas-venta/GRUPO/EMP1/OV/{p_n_ofe}/revisiones/1";

        /// <summary>
        /// Una expresión sobre la revisión 1 de la oferta.
        /// </summary>
        private object Revision(int p_n_ofe, string p_expresion)
            => api.Valor($"SELECT {p_expresion} FROM ggofe WHERE empgrupo_cod = 'GRUPO' AND emp_cod = 'EMP1' AND ggofetip_cod = 'OV' AND n_ofe = $1 AND n_revision = 1", p_n_ofe);
    }
}
