/*
 * Exposes two authorized JSON endpoints for addresses under a 'rsocial' resource: POST creates an
 * address and PATCH applies an array of patch operations to an existing one. Each public action
 * checks ModelState and then hands the bound values to a private helper, which calls the injected
 * use case and builds the HTTP result. The create action's 201 response points at the PATCH route
 * by its name, so that route's name and its rsocial_cod and rsocdir_cod parameters must stay in
 * step with the create code.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Atributos;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Rsocial;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Mvc.Atributos;
using System.ComponentModel.DataAnnotations;
using System.Net.Mime;

#nullable enable
namespace Dalrazo.Api.Salesforce.Controladores.Rsocial
{
    /// <summary>
    /// <para>Rutas y métodos del recurso 'rsocial'.</para>
    /// </summary>
    [ApiController]
    [ExtensionOpenApi("x-apigen-titulo", "Razones sociales")]
    public class RsocialController : ControllerBase
    {
        #region RsocialCreaDireccion
        /// <summary>
        /// <para>Crea una dirección.</para>
        /// </summary>
        [Authorize]
        [Route("/rsocial/{rsocial_cod}/direcciones", Name = "rsocialCreaDireccion")]
        [HttpPost]
        [Consumes(MediaTypeNames.Application.Json)]
        [Produces(MediaTypeNames.Application.Json)]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(RsocialCreaDireccionRespuestaCreadoDireccion))]
        [ValidacionDeModelo]
        public IActionResult AccionRsocialCreaDireccion(
            [FromServices] IRsocialCreaDireccion p_casoDeUso,
            [FromRoute(Name = "rsocial_cod"), Required] string p_rsocial_cod,
            [FromBody, Required] RsocialCreaDireccionDireccion p_peticion
            )
        {
            // Binding and validation have already run, so a missing required route value or body,
            // or a body field longer than its MaxLength, ends here with 400 and the collected
            // errors.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            return RsocialCreaDireccion(p_rsocial_cod, p_peticion, p_casoDeUso);
        }

        private IActionResult RsocialCreaDireccion(
            string p_rsocial_cod,
            RsocialCreaDireccionDireccion p_peticion,
            IRsocialCreaDireccion p_casoDeUso
            )
        {
            // The Ejecuta extension spreads the body into eleven separate arguments after
            // rsocial_cod, and ModeloDeRespuesta wraps the returned address in the response model,
            // giving null only when the use case returned null.
            var resultado = p_casoDeUso.Ejecuta(p_rsocial_cod, p_peticion).ModeloDeRespuesta();
            // The anonymous object's keys must match the PATCH route template; for rsocial_cod
            // "A1" and a returned code "7" the Location header becomes /rsocial/A1/direcciones/7,
            // and the body carries the created code.
            return CreatedAtRoute("rsocialActualizaDireccion", new { rsocial_cod = p_rsocial_cod, rsocdir_cod = resultado!.Rsocdir_cod }, resultado);
        }
        #endregion // RsocialCreaDireccion

        #region RsocialActualizaDireccion
        /// <summary>
        /// <para>Actualiza datos de una dirección.</para>
        /// </summary>
        [Authorize]
        [Route("/rsocial/{rsocial_cod}/direcciones/{rsocdir_cod}", Name = "rsocialActualizaDireccion")]
        [HttpPatch]
        [Consumes(MediaTypeNames.Application.Json)]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ValidacionDeModelo]
        public IActionResult AccionRsocialActualizaDireccion(
            [FromServices] IRsocialActualizaDireccion p_casoDeUso,
            [FromRoute(Name = "rsocial_cod"), Required] string p_rsocial_cod,
            [FromRoute(Name = "rsocdir_cod"), Required] string p_rsocdir_cod,
            [FromBody, Required] JsonPatchOperacion[] p_peticion
            )
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            return RsocialActualizaDireccion(p_rsocial_cod, p_rsocdir_cod, p_peticion, p_casoDeUso);
        }

        private IActionResult RsocialActualizaDireccion(
            string p_rsocial_cod,
            string p_rsocdir_cod,
            JsonPatchOperacion[] p_peticion,
            IRsocialActualizaDireccion p_casoDeUso
            )
        {
            // Patch operations are passed on unchanged, and any exception from the use case
            // propagates out of the action instead of producing 204.
            p_casoDeUso.Ejecuta(p_rsocial_cod, p_rsocdir_cod, p_peticion);
            return NoContent();
        }
        #endregion // RsocialActualizaDireccion
    } //fin de clase
} //fin de namespace
