// Sustituto del servicio de inicio de sesión real de Dalrazo: acepta solo el token de la configuración (Autenticacion:Token).
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Dalrazo.Api.Host
{
    /// <summary>
    /// Una petición inicia sesión cuando lleva «Authorization: Bearer» con el token de la configuración; si no, la respuesta es 401.
    /// </summary>
    public class AutenticacionPorToken : AuthenticationHandler<AuthenticationSchemeOptions>
    {
        public const string Esquema = "Bearer";

        private readonly IConfiguration configuracion;

        public AutenticacionPorToken(IOptionsMonitor<AuthenticationSchemeOptions> p_opciones, ILoggerFactory p_registro, UrlEncoder p_codificador,
                                     IConfiguration p_configuracion) : base(p_opciones, p_registro, p_codificador)
            => configuracion = p_configuracion;

        protected override Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            string l_token = configuracion["Autenticacion:Token"];
            if (string.IsNullOrEmpty(l_token) || Request.Headers.Authorization != $"{Esquema} {l_token}")
            {
                return Task.FromResult(AuthenticateResult.NoResult());
            }

            ClaimsPrincipal l_usuario = new(new ClaimsIdentity([new Claim(ClaimTypes.Name, "salesforce")], Esquema));
            return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(l_usuario, Esquema)));
        }
    }
}
