/*
 * Exercises the client and supplier endpoints over HTTP, then reads the ERP tables through
 * Api.Valor to check what was stored. Each test makes its own record with fresh codes from
 * Api.Crea or Api.Codigo, so runs do not clash on a reused database. Theories run once per
 * resource to show both controllers behave alike, while facts cover cases tried on one resource.
 * Contacts and addresses go through NuevoContacto and NuevaDireccion, which post under the
 * record's code with emp_cod EMP1.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalrazo.Api.Salesforce.Pruebas
{
    /// <summary>
    /// Los trabajos de ClientesController y ProveedoresController; los que tienen los dos se prueban en los dos recursos.
    /// </summary>
    [Collection(nameof(Api))]
    public class ClientesProveedoresPruebas : PruebasDeApi
    {
        public ClientesProveedoresPruebas(Api p_api) : base(p_api)
        {
        }

        #region Trabajos

        [Fact]
        public async Task CreaClienteConSuRazonSocialCondicionYClasificaciones()
        {
            // Two separate fresh codes, the Salesforce code and the rsocial_cod, each checked in
            // its own table below.
            string l_sf = Api.Codigo(), l_rsocial = Api.Codigo();

            // The payload fills the record, its rsocial name, a payment condition and two
            // classification keys; the assertions read back only part of it.
            HttpResponseMessage l_respuesta = await cliente.PostAsJsonAsync("/clientes/GRUPO?emp_cod=EMP1", new
            {
                sf_ggclipr = l_sf, rsocial_cod = l_rsocial, rsocial_nom = "Ferretería Pérez", ggclipr_nom = "Ferretería", f_alta = "2026-01-15T00:00:00",
                rsoccondi = new { descrip = "30 días", fpago_cod = "TRF", diapag1 = 30 },
                ggcliclasi = new Dictionary<string, string> { ["SECTOR"] = "FERRETERIA", ["ZONA"] = "NORTE" },
            });

            Assert.Equal(HttpStatusCode.Created, l_respuesta.StatusCode);
            // The new record's code is the ggclipr_cod property of the 201 body.
            int l_codigo = (await l_respuesta.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("ggclipr_cod").GetInt32();
            // The dictionaries are stored as JSON and read with ->>; clipr is C for a client, and
            // f_alta reads back without its time part.
            Assert.Equal("C|Ferretería|2026-01-15|TRF|NORTE",
                         api.Valor("SELECT concat_ws('|', clipr, ggclipr_nom, f_alta, rsoccondi->>'fpago_cod', ggcliclasi->>'ZONA') FROM ggclipr " +
                                   "WHERE empgrupo_cod = 'GRUPO' AND ggclipr_cod = $1 AND rsocial_cod = $2", l_codigo, l_rsocial));
            // The rsocial name is written to the rsocial table under the posted rsocial_cod, not
            // to ggclipr.
            Assert.Equal("Ferretería Pérez", api.Valor("SELECT rsocial_nom FROM rsocial WHERE rsocial_cod = $1", l_rsocial));
            // Exactly one sfcodigo row of table GGCLIPR maps the Salesforce code; count(*) comes
            // back as a long, hence 1L.
            Assert.Equal(1L, api.Valor("SELECT count(*) FROM sfcodigo WHERE tabla = 'GGCLIPR' AND sf_cod = $1", l_sf));
        }

        [Fact]
        public async Task CreaProveedorEnLaNumeracionComunDelGrupo()
        {
            // A client created first gives a code to compare the supplier's against.
            int l_cliente = await api.Crea("clientes");

            HttpResponseMessage l_respuesta = await cliente.PostAsJsonAsync("/proveedores/GRUPO?emp_cod=EMP1", new
            {
                sf_ggclipr = Api.Codigo(), rsocial_cod = Api.Codigo(), ggclipr_nom = "Suministros", ggcliprobs = new Dictionary<string, string> { ["CREDITO"] = "RETENIDO" },
            });

            Assert.Equal(HttpStatusCode.Created, l_respuesta.StatusCode);
            int l_codigo = (await l_respuesta.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("ggclipr_cod").GetInt32();
            // The supplier's code being above the client's is what this test takes as one
            // numbering shared by both kinds within the group.
            Assert.True(l_codigo > l_cliente);
            // Suppliers are stored with clipr P, and ggcliprobs keeps its dictionary as JSON.
            Assert.Equal("P|Suministros|RETENIDO", api.Valor("SELECT concat_ws('|', clipr, ggclipr_nom, ggcliprobs->>'CREDITO') FROM ggclipr " +
                                                             "WHERE empgrupo_cod = 'GRUPO' AND ggclipr_cod = $1", l_codigo));
        }

        [Theory]
        [InlineData("clientes")]
        [InlineData("proveedores")]
        public async Task ActualizaConJsonPatch(string p_recurso)
        {
            int l_codigo = await api.Crea(p_recurso);

            // The operations apply in order: the later remove undoes the replace of ggclipr_nom,
            // so the name ends null while n_copfactu and web keep their values.
            HttpResponseMessage l_respuesta = await cliente.PatchAsJsonAsync($"/{p_recurso}/GRUPO/{l_codigo}?emp_cod=EMP1", new object[]
            {
                new { op = "replace", path = "/ggclipr_nom", value = "Nuevo nombre" },
                new { op = "add", path = "/n_copfactu", value = 3 },
                new { op = "remove", path = "/ggclipr_nom" },
                new { op = "add", path = "/web", value = "www.pruebas.es" },
            });

            Assert.Equal(HttpStatusCode.NoContent, l_respuesta.StatusCode);
            Assert.Equal("3|www.pruebas.es|t", api.Valor("SELECT concat_ws('|', n_copfactu, web, ggclipr_nom IS NULL) FROM ggclipr WHERE empgrupo_cod = 'GRUPO' AND ggclipr_cod = $1", l_codigo));
        }

        [Theory]
        [InlineData("clientes")]
        [InlineData("proveedores")]
        public async Task CreaContacto(string p_recurso)
        {
            int l_codigo = await api.Crea(p_recurso);

            // NuevoContacto gives every contact the COMERCIAL type, the same e-mail and a ROL
            // classification of DECISOR.
            HttpResponseMessage l_respuesta = await NuevoContacto(p_recurso, l_codigo, "Ana");

            Assert.Equal(HttpStatusCode.Created, l_respuesta.StatusCode);
            // e_mail comes from its column and the role from the rsoccontacla JSON.
            Assert.Equal("ana@pruebas.es|DECISOR", api.Valor("SELECT concat_ws('|', e_mail, rsoccontacla->>'ROL') FROM rsoccontac WHERE ggclipr_cod = $1 AND nombre = 'Ana'", l_codigo));
        }

        [Theory]
        [InlineData("clientes")]
        [InlineData("proveedores")]
        public async Task ActualizaContacto(string p_recurso)
        {
            int l_codigo = await api.Crea(p_recurso);
            // The contact's own status is not checked here; the patch below would fail if it were
            // missing.
            await NuevoContacto(p_recurso, l_codigo, "Ana");

            // The contact is addressed by its type and name in the route, not by a numeric code.
            HttpResponseMessage l_respuesta = await cliente.PatchAsJsonAsync($"/{p_recurso}/GRUPO/{l_codigo}/contactos/COMERCIAL/Ana?emp_cod=EMP1",
                                                                              new[] { new { op = "replace", path = "/telefonos", value = "600111222" } });

            Assert.Equal(HttpStatusCode.NoContent, l_respuesta.StatusCode);
            // Only telefonos is read, being the one field the patch replaced.
            Assert.Equal("600111222", api.Valor("SELECT telefonos FROM rsoccontac WHERE ggclipr_cod = $1 AND nombre = 'Ana'", l_codigo));
        }

        [Theory]
        [InlineData("clientes")]
        [InlineData("proveedores")]
        public async Task EliminaContacto(string p_recurso)
        {
            int l_codigo = await api.Crea(p_recurso);
            await NuevoContacto(p_recurso, l_codigo, "Ana");
            // Two contacts, so the test can tell that the delete removes only the one named in the
            // route.
            await NuevoContacto(p_recurso, l_codigo, "Luis");

            HttpResponseMessage l_respuesta = await cliente.DeleteAsync($"/{p_recurso}/GRUPO/{l_codigo}/contactos/COMERCIAL/Luis?emp_cod=EMP1");

            Assert.Equal(HttpStatusCode.NoContent, l_respuesta.StatusCode);
            // string_agg over the remaining rows yields the first contact's name alone.
            Assert.Equal("Ana", api.Valor("SELECT string_agg(nombre, ',') FROM rsoccontac WHERE empgrupo_cod = 'GRUPO' AND ggclipr_cod = $1", l_codigo));
        }

        [Theory]
        [InlineData("clientes")]
        [InlineData("proveedores")]
        public async Task CreaDireccionesConElSiguienteCodigoDeLaRazonSocial(string p_recurso)
        {
            int l_codigo = await api.Crea(p_recurso);

            // Each address gets the next rsocdir_cod of the record's rsocial_cod, returned as a
            // string: SOC, posted first, gets 1 and FAC then gets 2.
            string l_soc = await NuevaDireccion(p_recurso, l_codigo, "SOC");
            string l_fac = await NuevaDireccion(p_recurso, l_codigo, "FAC");

            Assert.Equal(("1", "2"), (l_soc, l_fac));
            // The ggcliprdir links join rsocdir on rsocial_cod and rsocdir_cod; ordering by tipo
            // puts FAC before SOC, and dir shows which address belongs to which type.
            Assert.Equal("FAC:2:Calle FAC,SOC:1:Calle SOC",
                         api.Valor("SELECT string_agg(l.tipo || ':' || d.rsocdir_cod || ':' || d.dir, ',' ORDER BY l.tipo) FROM ggcliprdir l " +
                                   "JOIN rsocdir d USING (rsocial_cod, rsocdir_cod) WHERE l.empgrupo_cod = 'GRUPO' AND l.ggclipr_cod = $1", l_codigo));
        }

        [Theory]
        [InlineData("clientes")]
        [InlineData("proveedores")]
        public async Task ActualizaDireccionDelTipo(string p_recurso)
        {
            int l_codigo = await api.Crea(p_recurso);
            await NuevaDireccion(p_recurso, l_codigo, "SOC");
            await NuevaDireccion(p_recurso, l_codigo, "FAC");

            // The route writes the type as Fac, yet the check below finds the change on the FAC
            // link, so the route's type is matched whatever its case.
            HttpResponseMessage l_respuesta = await cliente.PatchAsJsonAsync($"/{p_recurso}/GRUPO/{l_codigo}/direcciones/Fac?emp_cod=EMP1",
                                                                              new[] { new { op = "replace", path = "/cod_postal", value = "48001" } });

            Assert.Equal(HttpStatusCode.NoContent, l_respuesta.StatusCode);
            // Only addresses carrying the new postcode are aggregated, so the result is FAC alone
            // and SOC is untouched.
            Assert.Equal("FAC", api.Valor("SELECT string_agg(l.tipo, ',') FROM ggcliprdir l JOIN rsocdir d USING (rsocial_cod, rsocdir_cod) " +
                                          "WHERE l.empgrupo_cod = 'GRUPO' AND l.ggclipr_cod = $1 AND d.cod_postal = '48001'", l_codigo));
        }

        [Theory]
        [InlineData("clientes")]
        [InlineData("proveedores")]
        public async Task EliminaDireccionDelTipo(string p_recurso)
        {
            int l_codigo = await api.Crea(p_recurso);
            await NuevaDireccion(p_recurso, l_codigo, "SOC");
            await NuevaDireccion(p_recurso, l_codigo, "FAC");

            // The type is again written as Fac in the route.
            HttpResponseMessage l_respuesta = await cliente.DeleteAsync($"/{p_recurso}/GRUPO/{l_codigo}/direcciones/Fac?emp_cod=EMP1");

            Assert.Equal(HttpStatusCode.NoContent, l_respuesta.StatusCode);
            // Only the SOC link remains for the record.
            Assert.Equal("SOC", api.Valor("SELECT string_agg(tipo, ',') FROM ggcliprdir WHERE empgrupo_cod = 'GRUPO' AND ggclipr_cod = $1", l_codigo));
            // A single rsocdir row left under the record's rsocial_cod shows the FAC address
            // itself is deleted, not only its link.
            Assert.Equal(1L, api.Valor("SELECT count(*) FROM rsocdir WHERE rsocial_cod = (SELECT rsocial_cod FROM ggclipr WHERE empgrupo_cod = 'GRUPO' AND ggclipr_cod = $1)", l_codigo));
        }

        #endregion

        #region Errores

        [Theory]
        [InlineData("clientes", "cliente")]
        [InlineData("proveedores", "proveedor")]
        public async Task EmpresaClienteTipoDeContactoOContactoQueNoExistenResponden404(string p_recurso, string p_nombre)
        {
            int l_codigo = await api.Crea(p_recurso);

            // Four separate misses: an unknown company, a code with no record, an unknown contact
            // type and a contact name with nobody behind it.
            HttpResponseMessage l_empresa = await cliente.PostAsJsonAsync($"/{p_recurso}/GRUPO?emp_cod=NOEXISTE", new { sf_ggclipr = Api.Codigo(), rsocial_cod = Api.Codigo() });
            HttpResponseMessage l_registro = await cliente.PatchAsJsonAsync($"/{p_recurso}/GRUPO/999999?emp_cod=EMP1", new[] { new { op = "replace", path = "/web", value = "x" } });
            HttpResponseMessage l_tipo = await cliente.PostAsJsonAsync($"/{p_recurso}/GRUPO/{l_codigo}/contactos?emp_cod=EMP1",
                                                                          new { sf_cod = "S", contactip_cod = "NOEXISTE", nombre = "Ana" });
            HttpResponseMessage l_contacto = await cliente.DeleteAsync($"/{p_recurso}/GRUPO/{l_codigo}/contactos/COMERCIAL/Nadie?emp_cod=EMP1");

            Assert.Equal(HttpStatusCode.NotFound, l_empresa.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, l_registro.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, l_tipo.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, l_contacto.StatusCode);
            // The body of the contact miss names the resource in the singular, which the theory
            // passes as p_nombre.
            Assert.Contains($"No existe el contacto del {p_nombre}.", await l_contacto.Content.ReadAsStringAsync());
            // No contact was stored, so the post with the unknown type wrote nothing.
            Assert.Equal(0L, api.Valor("SELECT count(*) FROM rsoccontac WHERE ggclipr_cod = $1", l_codigo));
        }

        [Theory]
        [InlineData("clientes")]
        [InlineData("proveedores")]
        public async Task CodigoDeSalesforceYaUsadoResponde404SinCrearOtro(string p_recurso)
        {
            string l_sf = Api.Codigo();
            // The Salesforce code is first taken by a client whatever the resource under test, so
            // the supplier case shows the code is checked across both resources.
            await cliente.PostAsJsonAsync("/clientes/GRUPO?emp_cod=EMP1", new { sf_ggclipr = l_sf, rsocial_cod = Api.Codigo() });

            HttpResponseMessage l_respuesta = await cliente.PostAsJsonAsync($"/{p_recurso}/GRUPO?emp_cod=EMP1", new { sf_ggclipr = l_sf, rsocial_cod = Api.Codigo() });

            Assert.Equal(HttpStatusCode.NotFound, l_respuesta.StatusCode);
            // Still one record with that code, so the second post created nothing.
            Assert.Equal(1L, api.Valor("SELECT count(*) FROM ggclipr WHERE sf_ggclipr = $1", l_sf));
        }

        [Fact]
        public async Task RutaQueNoEsUnCampoUOtraOperacionResponden400SinCambiarNada()
        {
            int l_codigo = await api.Crea("clientes");

            // A valid replace of web comes before a path that is not an updatable field.
            HttpResponseMessage l_ruta = await cliente.PatchAsJsonAsync($"/clientes/GRUPO/{l_codigo}?emp_cod=EMP1", new[]
            {
                new { op = "replace", path = "/web", value = "www.pruebas.es" },
                new { op = "replace", path = "/ggclipr_cod", value = "7" },
            });
            // copy is not among the accepted operations, even with a path that is a field.
            HttpResponseMessage l_operacion = await cliente.PatchAsJsonAsync($"/clientes/GRUPO/{l_codigo}?emp_cod=EMP1",
                                                                               new[] { new { op = "copy", path = "/web", value = "www.pruebas.es" } });

            Assert.Equal(HttpStatusCode.BadRequest, l_ruta.StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, l_operacion.StatusCode);
            // web stays null, so the valid first operation of the rejected patch was not applied
            // either: the whole document is refused.
            Assert.Null(api.Valor("SELECT web FROM ggclipr WHERE empgrupo_cod = 'GRUPO' AND ggclipr_cod = $1", l_codigo));
        }

        [Fact]
        public async Task CampoObligatorioOEmpresaQueFaltanResponden400()
        {
            // One body lacks sf_ggclipr; the other request lacks the emp_cod query parameter.
            HttpResponseMessage l_sinCodigoSf = await cliente.PostAsJsonAsync("/clientes/GRUPO?emp_cod=EMP1", new { rsocial_cod = Api.Codigo() });
            HttpResponseMessage l_sinEmpresa = await cliente.PostAsJsonAsync("/clientes/GRUPO", new { sf_ggclipr = Api.Codigo(), rsocial_cod = Api.Codigo() });

            Assert.Equal(HttpStatusCode.BadRequest, l_sinCodigoSf.StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, l_sinEmpresa.StatusCode);
        }

        [Fact]
        public async Task TipoDeDireccionQueLaRutaDeProveedorNoAdmiteResponde400()
        {
            int l_codigo = await api.Crea("proveedores");

            // The patch body is empty, so only the type in the route decides the outcome.
            HttpResponseMessage l_actualiza = await cliente.PatchAsJsonAsync($"/proveedores/GRUPO/{l_codigo}/direcciones/ENV?emp_cod=EMP1", new object[0]);
            // SOC is refused on the supplier's delete route, even though posting a SOC address for
            // a supplier succeeds in the theories above.
            HttpResponseMessage l_elimina = await cliente.DeleteAsync($"/proveedores/GRUPO/{l_codigo}/direcciones/SOC?emp_cod=EMP1");

            Assert.Equal(HttpStatusCode.BadRequest, l_actualiza.StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, l_elimina.StatusCode);
        }

        [Fact]
        public async Task CodigoDeClienteEnRutaDeProveedorResponde404()
        {
            int l_codigo = await api.Crea("clientes");

            // A client's code under the supplier route is not found, as the record must be of the
            // route's kind.
            HttpResponseMessage l_respuesta = await cliente.PostAsJsonAsync($"/proveedores/GRUPO/{l_codigo}/direcciones?emp_cod=EMP1", new { tipo = "SOC", dir = "Calle" });

            Assert.Equal(HttpStatusCode.NotFound, l_respuesta.StatusCode);
            // No address link was written for the client either.
            Assert.Equal(0L, api.Valor("SELECT count(*) FROM ggcliprdir WHERE empgrupo_cod = 'GRUPO' AND ggclipr_cod = $1", l_codigo));
        }

        #endregion

        /// <summary>
        /// Posts a COMERCIAL contact with a fresh sf_cod and returns the response unchecked, so
        /// callers that depend on it assert its status themselves.
        /// </summary>
        private Task<HttpResponseMessage> NuevoContacto(string p_recurso, int p_codigo, string p_nombre)
            => cliente.PostAsJsonAsync($"/{p_recurso}/GRUPO/{p_codigo}/contactos?emp_cod=EMP1",
                                       new { sf_cod = Api.Codigo(), contactip_cod = "COMERCIAL", nombre = p_nombre, e_mail = "ana@pruebas.es", rsoccontacla = new Dictionary<string, string> { ["ROL"] = "DECISOR" } });

        private async Task<string> NuevaDireccion(string p_recurso, int p_codigo, string p_tipo)
        {
            // dir is built from the type so each address can be told apart in the queries.
            HttpResponseMessage l_respuesta = await cliente.PostAsJsonAsync($"/{p_recurso}/GRUPO/{p_codigo}/direcciones?emp_cod=EMP1", new { tipo = p_tipo, dir = "Calle " + p_tipo });
            // Asserting 201 here stops a caller from going on without the address it expects.
            Assert.Equal(HttpStatusCode.Created, l_respuesta.StatusCode);
            // rsocdir_cod is read as a string, which is why the tests compare against "1" and "2".
            return (await l_respuesta.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("rsocdir_cod").GetString();
        }
    }
}
