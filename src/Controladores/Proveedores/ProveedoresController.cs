/*
 * Exposes HTTP endpoints that create and update suppliers, create, update and delete their
 * contacts, and create, update and delete their addresses, all under a group code in the route and
 * an `emp_cod` query value. Each public action first checks model validation, then hands off to a
 * private helper. The helper calls an injected use case through an extension method that unpacks
 * the request object into plain arguments. Creation actions answer 201 with a Location header
 * built from the name of the matching PATCH route, and update and delete actions answer 204. The
 * address type is mapped between the wire enum and the use-case enum, and use-case results are
 * turned into response objects through `Extensiones.ModeloDeRespuesta`.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Atributos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores;
using static Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Proveedores.IProveedoresCreaDireccion;
using System.Text.Json.Serialization;
using Dalrazo.Mvc.Binders;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Controladores.Proveedores
{
    /// <summary>
    /// Holds no fields, so it keeps no state between requests; each action gets its use case from
    /// dependency injection per call.
    /// </summary>
    [ApiController]
    public class ProveedoresController:ControllerBase
    {
        /// <summary>
        /// POST creates a supplier and returns its identifier in the body; the Location header
        /// points at the PATCH route named `proveedoresActualiza`.
        /// </summary>
        [Authorize]
        [Route("/proveedores/{empgrupo_cod}", Name = "proveedoresCrea")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("application/json")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(ProveedoresCreaRespuestaCreadoProveedor))]
        [ValidacionDeModelo]
        public IActionResult AccionProveedoresCrea([FromServices] IProveedoresCrea p_casoDeUso, [Required] [FromRoute(Name = "empgrupo_cod")] string p_empgrupo_cod, [Required] [FromQuery(Name = "emp_cod")] string p_emp_cod, [Required] [FromBody] ProveedoresCreaProveedor p_peticion )
        {
            // Returns 400 with the collected errors, for example when `emp_cod` is absent or a
            // body string exceeds its `MaxLength`, so the use case never runs on invalid input.
            if (false == ModelState.IsValid) return BadRequest(ModelState);

            return ProveedoresCrea(p_empgrupo_cod, p_emp_cod, p_peticion, p_casoDeUso);
        }

        /// <summary>
        /// Runs the use case and converts its result; exceptions from the use case are not caught
        /// here and propagate to the pipeline.
        /// </summary>
        private IActionResult ProveedoresCrea(string p_empgrupo_cod, string p_emp_cod, ProveedoresCreaProveedor p_peticion, IProveedoresCrea p_casoDeUso)
        {
            // The converted result is used twice below: its `Ggclipr_cod` goes into the Location
            // route values and the whole object becomes the response body.
            var v_cuerpo = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_peticion).ModeloDeRespuesta();

            // `emp_cod` is not a segment of the target route template, so it is appended as a
            // query value: group G1, code 42 and `emp_cod` E1 give /proveedores/G1/42?emp_cod=E1.
            return CreatedAtRoute("proveedoresActualiza", new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = v_cuerpo.Ggclipr_cod, emp_cod = p_emp_cod }, v_cuerpo);
        }

        /// <summary>
        /// PATCH takes an array of patch operations; `ggclipr_cod` binds to int, so a non-numeric
        /// segment fails binding and ends in the 400 branch.
        /// </summary>
        [Authorize]
        [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}", Name="proveedoresActualiza")]
        [HttpPatch]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ValidacionDeModelo]
        public IActionResult AccionProveedoresActualiza([FromServices] IProveedoresActualiza p_casoDeUso, [Required] [FromRoute(Name = "empgrupo_cod")] string p_empgrupo_cod, [Required] [FromRoute(Name = "ggclipr_cod")] int p_ggclipr_cod, [Required] [FromQuery(Name = "emp_cod")] string p_emp_cod, [Required] [FromBody] JsonPatchOperacion[] p_peticion )
        {
            if (false == ModelState.IsValid) return BadRequest(ModelState);

            return ProveedoresActualiza(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, p_peticion, p_casoDeUso);
        }

        private IActionResult ProveedoresActualiza(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, JsonPatchOperacion[] p_peticion, IProveedoresActualiza p_casoDeUso)
        {
            // The use case returns nothing here; success is signalled only by reaching the 204
            // below.
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, p_peticion);

            return NoContent();
        }

        /// <summary>
        /// POST creates a contact under an existing supplier; no Produces attribute is declared and
        /// the 201 response carries no body.
        /// </summary>
        [Authorize]
        [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/contactos", Name = "proveedoresCreaContacto")]
        [HttpPost]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ValidacionDeModelo]
        public IActionResult AccionProveedoresCreaContacto([FromServices] IProveedoresCreaContacto p_casoDeUso, [Required] [FromRoute(Name = "empgrupo_cod")] string p_empgrupo_cod, [Required] [FromRoute(Name = "ggclipr_cod")] int p_ggclipr_cod, [Required] [FromQuery(Name = "emp_cod")] string p_emp_cod, [Required] [FromBody] ProveedoresCreaContactoContacto p_peticion )
        {
            if (false == ModelState.IsValid) return BadRequest(ModelState);

            return ProveedoresCreaContacto(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, p_peticion, p_casoDeUso);
        }

        private IActionResult ProveedoresCreaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, ProveedoresCreaContactoContacto p_peticion, IProveedoresCreaContacto p_casoDeUso)
        {
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, p_peticion);

            // Location values come from the request (`Contactip_cod`, `Nombre`) rather than from
            // the use case, e.g. /proveedores/G1/42/contactos/C7/Ana?emp_cod=E1. The body argument
            // is null, so the response is 201 with only the header.
            return CreatedAtRoute("proveedoresActualizaContacto", new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod, contactip_cod = p_peticion.Contactip_cod, nombre = p_peticion.Nombre, emp_cod = p_emp_cod }, null);
        }

        /// <summary>
        /// A contact is addressed by both `contactip_cod` and `nombre` in the path; both must match
        /// what was sent at creation for the Location header to resolve.
        /// </summary>
        [Authorize]
        [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/contactos/{contactip_cod}/{nombre}", Name = "proveedoresActualizaContacto")]
        [HttpPatch]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ValidacionDeModelo]
        public IActionResult AccionProveedoresActualizaContacto([FromServices] IProveedoresActualizaContacto p_casoDeUso, [Required] [FromRoute(Name = "empgrupo_cod")] string p_empgrupo_cod, [Required] [FromRoute(Name = "ggclipr_cod")] int p_ggclipr_cod, [Required] [FromRoute(Name = "contactip_cod")] string p_contactip_cod, [Required] [FromRoute(Name = "nombre")] string p_nombre, [Required] [FromQuery(Name = "emp_cod")] string p_emp_cod, [Required] [FromBody] JsonPatchOperacion[] p_peticion )
        {
            if (false == ModelState.IsValid) return BadRequest(ModelState);

            return ProveedoresActualizaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_emp_cod, p_peticion, p_casoDeUso);
        }

        private IActionResult ProveedoresActualizaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, string p_emp_cod, JsonPatchOperacion[] p_peticion, IProveedoresActualizaContacto p_casoDeUso)
        {
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_emp_cod, p_peticion);

            return NoContent();
        }

        /// <summary>
        /// Same template as the contact PATCH route; the two are told apart only by HTTP verb,
        /// which is why each route needs its own name.
        /// </summary>
        [Authorize]
        [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/contactos/{contactip_cod}/{nombre}", Name = "proveedoresEliminaContacto")]
        [HttpDelete]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ValidacionDeModelo]
        public IActionResult AccionProveedoresEliminaContacto([FromServices] IProveedoresEliminaContacto p_casoDeUso, [Required] [FromRoute(Name = "empgrupo_cod")] string p_empgrupo_cod, [Required] [FromRoute(Name = "ggclipr_cod")] int p_ggclipr_cod, [Required] [FromRoute(Name = "contactip_cod")] string p_contactip_cod, [Required] [FromRoute(Name = "nombre")] string p_nombre, [Required] [FromQuery(Name = "emp_cod")] string p_emp_cod )
        {
            if (false == ModelState.IsValid) return BadRequest(ModelState);

            return ProveedoresEliminaContacto(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_emp_cod, p_casoDeUso);
        }

        private IActionResult ProveedoresEliminaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, string p_emp_cod, IProveedoresEliminaContacto p_casoDeUso)
        {
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_contactip_cod, p_nombre, p_emp_cod);

            return NoContent();
        }

        /// <summary>
        /// Parameter order here is `emp_cod` before `ggclipr_cod`, unlike the contact actions; the
        /// helper and extension follow that order, and all three must be changed together.
        /// </summary>
        [Authorize]
        [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/direcciones", Name = "proveedoresCreaDireccion")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("application/json")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(ProveedoresCreaDireccionRespuestaCreadoDireccion))]
        [ValidacionDeModelo]
        public IActionResult AccionProveedoresCreaDireccion([FromServices] IProveedoresCreaDireccion p_casoDeUso, [Required] [FromRoute(Name = "empgrupo_cod")] string p_empgrupo_cod, [Required] [FromQuery(Name = "emp_cod")] string p_emp_cod, [Required] [FromRoute(Name = "ggclipr_cod")] int p_ggclipr_cod, [Required] [FromBody] ProveedoresCreaDireccionDireccion p_peticion )
        {
            if (false == ModelState.IsValid) return BadRequest(ModelState);

            return ProveedoresCreaDireccion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_peticion, p_casoDeUso);
        }

        private IActionResult ProveedoresCreaDireccion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ProveedoresCreaDireccionDireccion p_peticion, IProveedoresCreaDireccion p_casoDeUso)
        {
            var v_cuerpo = p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_peticion).ModeloDeRespuesta();

            // `tipo` is taken from the request's enum value, not from the use case; the body
            // carries the generated `Rsocdir_cod`.
            return CreatedAtRoute("proveedoresActualizaDireccion", new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod, tipo = p_peticion.Tipo, emp_cod = p_emp_cod }, v_cuerpo);
        }

        /// <summary>
        /// The address type arrives as a route segment bound to
        /// `ProveedoresActualizaDirecciontipoParametro`; a value that does not bind fails model
        /// validation.
        /// </summary>
        [Authorize]
        [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/direcciones/{tipo}", Name = "proveedoresActualizaDireccion")]
        [HttpPatch]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ValidacionDeModelo]
        public IActionResult AccionProveedoresActualizaDireccion([FromServices] IProveedoresActualizaDireccion p_casoDeUso, [Required] [FromRoute(Name = "empgrupo_cod")] string p_empgrupo_cod, [Required] [FromQuery(Name = "emp_cod")] string p_emp_cod, [Required] [FromRoute(Name = "ggclipr_cod")] int p_ggclipr_cod, [Required] [FromRoute(Name = "tipo")] ProveedoresActualizaDirecciontipoParametro p_tipo, [Required] [FromBody] JsonPatchOperacion[] p_peticion )
        {
            if (false == ModelState.IsValid) return BadRequest(ModelState);

            return ProveedoresActualizaDireccion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_tipo, p_peticion, p_casoDeUso);
        }

        private IActionResult ProveedoresActualizaDireccion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ProveedoresActualizaDirecciontipoParametro p_tipo, JsonPatchOperacion[] p_peticion, IProveedoresActualizaDireccion p_casoDeUso)
        {
            // No result is read; any failure must surface as an exception from the use case.
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_tipo, p_peticion );

            return NoContent();
        }

        /// <summary>
        /// Shares its template with the address PATCH route and differs only by verb; there is no
        /// body, so validation covers only route and query values.
        /// </summary>
        [Authorize]
        [Route("/proveedores/{empgrupo_cod}/{ggclipr_cod}/direcciones/{tipo}", Name = "proveedoresEliminaDireccion")]
        [HttpDelete]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ValidacionDeModelo]
        public IActionResult AccionProveedoresEliminaDireccion([FromServices] IProveedoresEliminaDireccion p_casoDeUso, [Required] [FromRoute(Name = "empgrupo_cod")] string p_empgrupo_cod, [Required] [FromQuery(Name = "emp_cod")] string p_emp_cod, [Required] [FromRoute(Name = "ggclipr_cod")] int p_ggclipr_cod, [Required] [FromRoute(Name = "tipo")] ProveedoresEliminaDirecciontipoParametro p_tipo )
        {
            if (false == ModelState.IsValid) return BadRequest(ModelState);

            return ProveedoresEliminaDireccion(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_tipo, p_casoDeUso);
        }

        private IActionResult ProveedoresEliminaDireccion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ProveedoresEliminaDirecciontipoParametro p_tipo, IProveedoresEliminaDireccion p_casoDeUso)
        {
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_tipo );

            return NoContent();
        }
    }

    /// <summary>
    /// Request body for contact creation; `Required` rejects null and, by default, empty strings,
    /// while `MaxLength` limits each string's character count.
    /// </summary>
    [DataContract(Name = "ProveedoresCreaContactoContacto")]
    public class ProveedoresCreaContactoContacto
    {
        [Required]
        public string? Sf_cod { get; set; }

        [Required]
        [MaxLength(15)]
        public string? Contactip_cod { get; set; }

        [Required]
        [MaxLength(40)]
        public string? Nombre { get; set; }

        [MaxLength(25)]
        public string? Telefonos { get; set; }

        [MaxLength(25)]
        public string? Telefax { get; set; }

        [MaxLength(100)]
        public string? E_mail { get; set; }

        [MaxLength(400)]
        public string? Comentario { get; set; }

        [MaxLength(25)]
        public string? Telefmovil { get; set; }

        [MaxLength(15)]
        public string? Rsocdir_cod { get; set; }

        /// <summary>
        /// Passed to the use case unchanged; neither its key count nor its string lengths are
        /// limited here.
        /// </summary>
        public IDictionary<string,string>? Rsoccontacla { get; set; }
    }

    /// <summary>
    /// Unpacks the request object into the use case's positional parameter list.
    /// </summary>
    public static class ProveedoresCreaContactoExtensiones
    {
        public static void Ejecuta(this IProveedoresCreaContacto p_casoDeUso, string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, ProveedoresCreaContactoContacto p_peticion)
        {
            // Every argument is a string after the first few, so swapping two positions would
            // still compile; the order must match the use-case signature exactly.
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, p_peticion.Sf_cod, p_peticion.Contactip_cod, p_peticion.Nombre, p_peticion.Telefonos, p_peticion.Telefax, p_peticion.E_mail, p_peticion.Comentario, p_peticion.Telefmovil, p_peticion.Rsocdir_cod, p_peticion.Rsoccontacla);
        }
    }

    /// <summary>
    /// Request body for address creation; only `Tipo` is required, and every other field may be
    /// omitted or null.
    /// </summary>
    [DataContract(Name = "ProveedoresCreaDireccionDireccion")]
    public class ProveedoresCreaDireccionDireccion
    {
        /// <summary>
        /// Nullable so that a missing `tipo` stays null and `Required` rejects it; a plain enum
        /// would silently default to `Soc` (0).
        /// </summary>
        [Required]
        public TipoDireccion? Tipo { get; set; }

        [MaxLength(40)]
        public string? Rscodir_nom { get; set; }

        [MaxLength(80)]
        public string? Dir { get; set; }

        [MaxLength(10)]
        public string? Cod_postal { get; set; }

        [MaxLength(4)]
        public string? Iso_cod { get; set; }

        [MaxLength(4)]
        public string? Provi_cod { get; set; }

        [MaxLength(8)]
        public string? Poblac_cod { get; set; }

        [MaxLength(40)]
        public string? Poblac_nom { get; set; }

        [MaxLength(25)]
        public string? Telefonos { get; set; }

        [MaxLength(25)]
        public string? Telefax { get; set; }

        [MaxLength(100)]
        public string? E_mail { get; set; }

        [MaxLength(4)]
        public string? Ggmenvio_cod { get; set; }

        /// <summary>
        /// Maps the wire enum to the use-case enum member by member, so the two enums can change
        /// independently.
        /// </summary>
        public class TipoDireccionExtensiones
        {
            public static IProveedoresCreaDireccion.TipoDireccion AModeloDeCasoDeUso(ProveedoresCreaDireccionDireccion.TipoDireccion p_valor)
            {
                switch(p_valor)
                {
                    case ProveedoresCreaDireccionDireccion.TipoDireccion.Soc: return IProveedoresCreaDireccion.TipoDireccion.Soc;
                    case ProveedoresCreaDireccionDireccion.TipoDireccion.Fac: return IProveedoresCreaDireccion.TipoDireccion.Fac;
                    case ProveedoresCreaDireccionDireccion.TipoDireccion.Pag: return IProveedoresCreaDireccion.TipoDireccion.Pag;
                    // Reached only for values outside 0 to 2, such as an int 5 cast to the enum,
                    // which are rejected with `ParametrosIncorrectosException`.
                    default: throw new ParametrosIncorrectosException();
                }
            }
        }

        /// <summary>
        /// The model binder handles route and query values, and the JSON converter reads and writes
        /// the `EnumMember` strings SOC, FAC and PAG in bodies.
        /// </summary>
        [ModelBinder(typeof(EnumBinder<TipoDireccion>))]
        [JsonConverter(typeof(JsonStringEnumMemberConverter))]
        [DataContract(Name = "ProveedoresCreaDireccionDireccionTipoDireccion")]
        public enum TipoDireccion
        {
            /// <summary>
            /// The numeric values are fixed explicitly, so reordering the members does not change
            /// what a cast int means.
            /// </summary>
            [EnumMember(Value = "SOC")]
            Soc = 0,

            [EnumMember(Value = "FAC")]
            Fac = 1,

            [EnumMember(Value = "PAG")]
            Pag = 2
        }
    }

    /// <summary>
    /// Unpacks the address request and converts its type before calling the use case.
    /// </summary>
    public static class ProveedoresCreaDireccionExtensiones
    {
        public static IProveedoresCreaDireccion.Direccion Ejecuta(this IProveedoresCreaDireccion p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, ProveedoresCreaDireccionDireccion p_peticion)
        {
            // `Tipo.Value` relies on model validation having rejected a null `Tipo`; calling this
            // with null would throw `InvalidOperationException`.
            return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, ProveedoresCreaDireccionDireccion.TipoDireccionExtensiones.AModeloDeCasoDeUso(p_peticion.Tipo.Value), p_peticion.Rscodir_nom, p_peticion.Dir, p_peticion.Cod_postal, p_peticion.Iso_cod, p_peticion.Provi_cod, p_peticion.Poblac_cod, p_peticion.Poblac_nom, p_peticion.Telefonos, p_peticion.Telefax, p_peticion.E_mail, p_peticion.Ggmenvio_cod);
        }
    }

    /// <summary>
    /// Response body for address creation, carrying only the generated address code.
    /// </summary>
    [DataContract(Name = "ProveedoresCreaDireccionRespuestaCreadoDireccion")]
    public class ProveedoresCreaDireccionRespuestaCreadoDireccion
    {
        public string Rsocdir_cod { get; init; }

        public ProveedoresCreaDireccionRespuestaCreadoDireccion(string p_rsocdir_cod)
        {
            Rsocdir_cod = p_rsocdir_cod;
        }

        /// <summary>
        /// A null use-case result gives a null response object instead of throwing.
        /// </summary>
        public static ProveedoresCreaDireccionRespuestaCreadoDireccion DeModeloDeCasoDeUso(IProveedoresCreaDireccion.Direccion p_valor)
        {
            return p_valor == null
                ? null
                : new ProveedoresCreaDireccionRespuestaCreadoDireccion(p_valor.Rsocdir_cod);
        }
    }

    /// <summary>
    /// Holds the `ModeloDeRespuesta` overloads that turn use-case results into response objects;
    /// the overload is chosen by the result's type.
    /// </summary>
    public static class Extensiones
    {
        public static ProveedoresCreaDireccionRespuestaCreadoDireccion ModeloDeRespuesta(this IProveedoresCreaDireccion.Direccion p_valor)
        {
            return ProveedoresCreaDireccionRespuestaCreadoDireccion.DeModeloDeCasoDeUso(p_valor);
        }
        /// <summary>
        /// Overload used by the supplier creation helper; the conversion itself belongs to
        /// `ProveedoresCreaRespuestaCreadoProveedor`.
        /// </summary>
        public static ProveedoresCreaRespuestaCreadoProveedor ModeloDeRespuesta(this IProveedoresCrea.Proveedor p_valor)
        {
            return ProveedoresCreaRespuestaCreadoProveedor.DeModeloDeCasoDeUso(p_valor);
        }
    }

}
