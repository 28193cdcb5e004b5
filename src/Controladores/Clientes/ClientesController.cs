/*
 * Exposes authorized HTTP endpoints that create and change client records, their contacts and
 * their addresses. Each record is keyed by a route group code, a client code and a required
 * emp_cod query value. Every public action first checks the model state and answers 400 with the
 * validation errors when binding or validation failed. Otherwise it hands its bound values to a
 * private helper, which calls the use-case interface injected for that action. The helper turns
 * the outcome into 201 Created with a Location pointing at the matching PATCH route, or into 204
 * No Content. The controller declares no fields, and its dependencies arrive per request through
 * [FromServices].
 */
using System.ComponentModel.DataAnnotations;
using System.Net.Mime;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Mvc.Atributos;

// ReSharper disable ConvertToUsingDeclaration

namespace Dalrazo.Api.Salesforce.Controladores.Clientes
{
    /// <summary>
    /// Each action carries its own absolute route under /clientes. Paired PATCH and DELETE actions
    /// share a template and are told apart only by HTTP verb.
    /// </summary>
    [ApiController]
    public class ClientesController: ControllerBase
    {
        /// <summary>
        /// Creates a client under group empgrupo_cod. emp_cod is required in the query string, so a
        /// request without it fails validation and gets 400.
        /// </summary>
        [Authorize]
        [Route("/clientes/{empgrupo_cod}", Name = "clientesCrea")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("application/json")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(ClientesCreaRespuestaCreadoCliente))]
        [ValidacionDeModelo]
        public IActionResult AccionClientesCrea
        (
            [FromServices] IClientesCrea p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromQuery(Name = "emp_cod"), Required] string p_emp_cod,
            [FromBody, Required] ClientesCreaCliente p_peticion
        ) {
            // Guards the use case: if binding or data-annotation validation recorded any error,
            // such as a missing emp_cod or an overlong field, the errors are returned as a 400
            // body and the use case is never called.
            return !ModelState.IsValid
                ? BadRequest(ModelState)
                : ClientesCrea
                  (
                      p_empgrupo_cod: p_empgrupo_cod,
                      p_emp_cod: p_emp_cod,
                      p_peticion: p_peticion,
                      p_casoDeUso: p_casoDeUso
                  );
        }
        
        /// <summary>
        /// Assumes the input is valid. It runs the creation use case, converts the result to the
        /// serializable response and answers 201.
        /// </summary>
        private IActionResult ClientesCrea
        (
            string p_empgrupo_cod,
            string p_emp_cod,
            ClientesCreaCliente p_peticion,
            IClientesCrea p_casoDeUso
        ) {
            // ModeloDeRespuesta is the extension in Extensiones that maps the use-case client to
            // ClientesCreaRespuestaCreadoCliente. That object's Ggclipr_cod supplies the client
            // segment of the Location URL.
            ClientesCreaRespuestaCreadoCliente l_respuesta = p_casoDeUso
               .Ejecuta(p_empgrupo_cod, p_emp_cod, p_peticion)
               .ModeloDeRespuesta();
            
            // The Location URL is generated from the clientesActualiza template. emp_cod has no
            // segment there, so routing appends it as a query value: group G1, client code 42 and
            // emp_cod E1 give /clientes/G1/42?emp_cod=E1. Renaming that route name breaks this
            // link generation.
            return CreatedAtRoute("clientesActualiza", new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = l_respuesta.Ggclipr_cod, emp_cod = p_emp_cod }, l_respuesta);
        }

        /// <summary>
        /// Applies an array of patch operations to an existing client. ggclipr_cod is bound as int,
        /// so a non-numeric segment records a model error and the action answers 400.
        /// </summary>
        [Authorize]
        [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}", Name = "clientesActualiza")]
        [HttpPatch]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ValidacionDeModelo]
        public IActionResult AccionClientesActualiza
        (
            [FromServices] IClientesActualiza p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromQuery(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "ggclipr_cod"), Required] int p_ggclipr_cod,
            [FromBody, Required] JsonPatchOperacion[] p_peticion
        ) {
            return !ModelState.IsValid
                ? BadRequest(ModelState)
                : ClientesActualiza
                  (
                      p_empgrupo_cod: p_empgrupo_cod,
                      p_emp_cod: p_emp_cod,
                      p_ggclipr_cod: p_ggclipr_cod,
                      p_peticion: p_peticion,
                      p_casoDeUso: p_casoDeUso
                  );
        }
        
        /// <summary>
        /// Passes the raw operation array to the use case, which interprets it. The controller
        /// answers 204 whenever Ejecuta returns without throwing, and discards anything the call
        /// yields.
        /// </summary>
        private IActionResult ClientesActualiza
        (
            string p_empgrupo_cod,
            string p_emp_cod,
            int p_ggclipr_cod,
            JsonPatchOperacion[] p_peticion,
            IClientesActualiza p_casoDeUso
        ) {
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_peticion);
            
            return NoContent();
        }

        /// <summary>
        /// Adds a contact to client ggclipr_cod. The contact is later addressed by the pair
        /// contactip_cod and nombre taken from the request body, not by a generated code.
        /// </summary>
        [Authorize]
        [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/contactos", Name = "clientesCreaContacto")]
        [HttpPost]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status201Created)]
        [ValidacionDeModelo]
        public IActionResult AccionClientesCreaContacto
        (
            [FromServices] IClientesCreaContacto p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "ggclipr_cod"), Required] int p_ggclipr_cod,
            [FromQuery(Name = "emp_cod"), Required] string p_emp_cod,
            [FromBody, Required] ClientesCreaContactoContacto p_peticion
        ) {
            return !ModelState.IsValid
                ? BadRequest(ModelState)
                : ClientesCreaContacto
                  (
                      p_empgrupo_cod: p_empgrupo_cod,
                      p_ggclipr_cod: p_ggclipr_cod,
                      p_emp_cod: p_emp_cod,
                      p_peticion: p_peticion,
                      p_casoDeUso: p_casoDeUso
                  );
        }
        
        /// <summary>
        /// Takes already validated values and answers 201 once the use case returns without
        /// throwing.
        /// </summary>
        private IActionResult ClientesCreaContacto
        (
            string p_empgrupo_cod,
            int p_ggclipr_cod,
            string p_emp_cod,
            ClientesCreaContactoContacto p_peticion,
            IClientesCreaContacto p_casoDeUso
        ) {
            // Arguments are positional and both codes are strings, so the order group, client, emp
            // must match ClientesCreaContactoExtensiones.Ejecuta. Swapping empgrupo_cod and
            // emp_cod would still compile.
            p_casoDeUso.Ejecuta
            (
                p_empgrupo_cod,
                p_ggclipr_cod,
                p_emp_cod,
                p_peticion
            );
            // The Location targets clientesActualizaContacto using Contactip_cod and Nombre from
            // the body. For example, G1, 42, contact type T1, name N1 and emp_cod E1 give
            // /clientes/G1/42/contactos/T1/N1?emp_cod=E1. The 201 response carries no body.
            return CreatedAtRoute("clientesActualizaContacto", new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod, contactip_cod = p_peticion.Contactip_cod, nombre = p_peticion.Nombre, emp_cod = p_emp_cod }, null);
        }

        /// <summary>
        /// Uses the same template as clientesEliminaContacto: PATCH reaches this action and DELETE
        /// reaches the other. The contact is identified by contactip_cod together with nombre.
        /// </summary>
        [Authorize]
        [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/contactos/{contactip_cod}/{nombre}", Name = "clientesActualizaContacto")]
        [HttpPatch]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ValidacionDeModelo]
        public IActionResult AccionClientesActualizaContacto
        (
            [FromServices] IClientesActualizaContacto p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "ggclipr_cod"), Required] int p_ggclipr_cod,
            [FromRoute(Name = "contactip_cod"), Required] string p_contactip_cod,
            [FromRoute(Name = "nombre"), Required] string p_nombre,
            [FromQuery(Name = "emp_cod"), Required] string p_emp_cod,
            [FromBody, Required] JsonPatchOperacion[] p_peticion
        ) {
            return !ModelState.IsValid
                ? BadRequest(ModelState)
                : ClientesActualizaContacto
                  (
                      p_empgrupo_cod: p_empgrupo_cod,
                      p_ggclipr_cod: p_ggclipr_cod,
                      p_contactip_cod: p_contactip_cod,
                      p_nombre: p_nombre,
                      p_emp_cod: p_emp_cod,
                      p_peticion: p_peticion,
                      p_casoDeUso: p_casoDeUso
                  );
        }
        
        /// <summary>
        /// Forwards the path keys and the operations in the order group, client, contact type,
        /// name, emp, operations. It answers 204 once the call returns without throwing.
        /// </summary>
        private IActionResult ClientesActualizaContacto
        (
            string p_empgrupo_cod,
            int p_ggclipr_cod,
            string p_contactip_cod,
            string p_nombre,
            string p_emp_cod,
            JsonPatchOperacion[] p_peticion,
            IClientesActualizaContacto p_casoDeUso
        ) {
            p_casoDeUso.Ejecuta
            (
                p_empgrupo_cod,
                p_ggclipr_cod,
                p_contactip_cod,
                p_nombre,
                p_emp_cod,
                p_peticion
            );
            return NoContent();
        }
        
        /// <summary>
        /// Deletes the contact named by the route. With no body and no [Consumes], only the route
        /// and query values are bound and validated.
        /// </summary>
        [Authorize]
        [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/contactos/{contactip_cod}/{nombre}", Name = "clientesEliminaContacto")]
        [HttpDelete]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ValidacionDeModelo]
        public IActionResult AccionClientesEliminaContacto
        (
            [FromServices] IClientesEliminaContacto p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromRoute(Name = "ggclipr_cod"), Required] int p_ggclipr_cod,
            [FromRoute(Name = "contactip_cod"), Required] string p_contactip_cod,
            [FromRoute(Name = "nombre"), Required] string p_nombre,
            [FromQuery(Name = "emp_cod"), Required] string p_emp_cod
        ) {
            return !ModelState.IsValid
                ? BadRequest(ModelState)
                : ClientesEliminaContacto
                  (
                      p_empgrupo_cod: p_empgrupo_cod,
                      p_ggclipr_cod: p_ggclipr_cod,
                      p_contactip_cod: p_contactip_cod,
                      p_nombre: p_nombre,
                      p_emp_cod: p_emp_cod,
                      p_casoDeUso: p_casoDeUso
                  );
        }
        
        private IActionResult ClientesEliminaContacto
        (
            string p_empgrupo_cod,
            int p_ggclipr_cod,
            string p_contactip_cod,
            string p_nombre,
            string p_emp_cod,
            IClientesEliminaContacto p_casoDeUso
        ) {
            // Here emp_cod comes last, after the contact keys. In the address actions it follows
            // the group code instead, so each positional call must follow its own use-case
            // signature.
            p_casoDeUso.Ejecuta
            (
                p_empgrupo_cod,
                p_ggclipr_cod,
                p_contactip_cod,
                p_nombre,
                p_emp_cod
            );
            return NoContent();
        }
        
        /// <summary>
        /// Creates an address for the client. The body's Tipo selects the address type and must be
        /// one of the five TipoDireccion values.
        /// </summary>
        [Authorize]
        [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/direcciones", Name = "clientesCreaDireccion")]
        [HttpPost]
        [Consumes("application/json")]
        [Produces("application/json")]
        [ProducesResponseType(StatusCodes.Status201Created, Type = typeof(ClientesCreaDireccionRespuestaCreadoDireccion))]
        [ValidacionDeModelo]
        public IActionResult AccionClientesCreaDireccion
        (
            [FromServices] IClientesCreaDireccion p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromQuery(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "ggclipr_cod"), Required] int p_ggclipr_cod,
            [FromBody, Required] ClientesCreaDireccionDireccion p_peticion
        ) {
            return !ModelState.IsValid
                ? BadRequest(ModelState)
                : ClientesCreaDireccion
                  (
                      p_empgrupo_cod: p_empgrupo_cod,
                      p_emp_cod: p_emp_cod,
                      p_ggclipr_cod: p_ggclipr_cod,
                      p_peticion: p_peticion,
                      p_casoDeUso: p_casoDeUso
                  );
        }
        
        private IActionResult ClientesCreaDireccion
        (
            string p_empgrupo_cod,
            string p_emp_cod,
            int p_ggclipr_cod,
            ClientesCreaDireccionDireccion p_peticion,
            IClientesCreaDireccion p_casoDeUso
        ) {
            // Calls the extension in ClientesCreaDireccionExtensiones, which maps Tipo to the
            // use-case enum. ModeloDeRespuesta then wraps the returned Direccion, giving null when
            // the use case returns null.
            ClientesCreaDireccionRespuestaCreadoDireccion l_respuesta = p_casoDeUso
               .Ejecuta
                (
                    p_empgrupo_cod,
                    p_emp_cod,
                    p_ggclipr_cod,
                    p_peticion
                )
               .ModeloDeRespuesta();
            
            // The Location points at clientesActualizaDireccion, which addresses each of a
            // client's addresses by its tipo, so the type comes from the request body. The
            // response body is the wrapper holding Rsocdir_cod.
            return CreatedAtRoute("clientesActualizaDireccion", new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod, tipo = p_peticion.Tipo, emp_cod = p_emp_cod }, l_respuesta);
        }

        /// <summary>
        /// Patches the client's address of the given tipo. The route value binds to
        /// ClientesActualizaDirecciontipoParametro, a type separate from the enum used in the
        /// create body.
        /// </summary>
        [Authorize]
        [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/direcciones/{tipo}", Name = "clientesActualizaDireccion")]
        [HttpPatch]
        [Consumes("application/json")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ValidacionDeModelo]
        public IActionResult AccionClientesActualizaDireccion
        (
            [FromServices] IClientesActualizaDireccion p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromQuery(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "ggclipr_cod"), Required] int p_ggclipr_cod,
            [FromRoute(Name = "tipo"), Required] ClientesActualizaDirecciontipoParametro p_tipo,
            [FromBody, Required] JsonPatchOperacion[] p_peticion
        ) {
            return !ModelState.IsValid
                ? BadRequest(ModelState)
                : ClientesActualizaDireccion
                  (
                      p_empgrupo_cod: p_empgrupo_cod,
                      p_emp_cod: p_emp_cod,
                      p_ggclipr_cod: p_ggclipr_cod,
                      p_tipo: p_tipo,
                      p_peticion: p_peticion,
                      p_casoDeUso: p_casoDeUso
                  );
        }
        
        private IActionResult ClientesActualizaDireccion
        (
            string p_empgrupo_cod,
            string p_emp_cod,
            int p_ggclipr_cod,
            ClientesActualizaDirecciontipoParametro p_tipo,
            JsonPatchOperacion[] p_peticion,
            IClientesActualizaDireccion p_casoDeUso
        ) {
            // Argument order is group, emp, client, tipo, operations. The action answers 204 once
            // the call returns without throwing.
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_tipo, p_peticion);
            
            return NoContent();
        }
        
        /// <summary>
        /// Shares its template with clientesActualizaDireccion and is selected by the DELETE verb.
        /// tipo binds to ClientesEliminaDirecciontipoParametro.
        /// </summary>
        [Authorize]
        [Route("/clientes/{empgrupo_cod}/{ggclipr_cod}/direcciones/{tipo}", Name = "clientesEliminaDireccion")]
        [HttpDelete]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ValidacionDeModelo]
        public IActionResult AccionClientesEliminaDireccion
        (
            [FromServices] IClientesEliminaDireccion p_casoDeUso,
            [FromRoute(Name = "empgrupo_cod"), Required] string p_empgrupo_cod,
            [FromQuery(Name = "emp_cod"), Required] string p_emp_cod,
            [FromRoute(Name = "ggclipr_cod"), Required] int p_ggclipr_cod,
            [FromRoute(Name = "tipo"), Required] ClientesEliminaDirecciontipoParametro p_tipo
        ) {
            return !ModelState.IsValid
                ? BadRequest(ModelState)
                : ClientesEliminaDireccion
                  (
                      p_empgrupo_cod: p_empgrupo_cod,
                      p_emp_cod: p_emp_cod,
                      p_ggclipr_cod: p_ggclipr_cod,
                      p_tipo: p_tipo,
                      p_casoDeUso: p_casoDeUso
                  );
        }
        
        private IActionResult ClientesEliminaDireccion
        (
            string p_empgrupo_cod,
            string p_emp_cod,
            int p_ggclipr_cod,
            ClientesEliminaDirecciontipoParametro p_tipo,
            IClientesEliminaDireccion p_casoDeUso
        ) {
            // Removes the address of that tipo and answers 204 once the use case returns without
            // throwing.
            p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, p_tipo);
            
            return NoContent();
        }
    }
}
