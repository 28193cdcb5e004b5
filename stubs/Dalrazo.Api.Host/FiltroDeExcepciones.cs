// Sustituto del host de la API de Dalrazo: responde las excepciones del marco de casos de uso.
using Dalrazo.CasosDeUso.Excepciones;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Dalrazo.Api.Host
{
    /// <summary>
    /// Responde 404 a <see cref="NoExisteException"/>, 403 a <see cref="NoPermitidoException"/> y 400 a <see cref="ParametrosIncorrectosException"/>.
    /// </summary>
    public class FiltroDeExcepciones : IExceptionFilter
    {
        public void OnException(ExceptionContext p_contexto)
        {
            int? l_estado = p_contexto.Exception switch
            {
                NoExisteException => StatusCodes.Status404NotFound,
                NoPermitidoException => StatusCodes.Status403Forbidden,
                ParametrosIncorrectosException => StatusCodes.Status400BadRequest,
                _ => null,
            };
            if (l_estado is int l_codigo)
            {
                p_contexto.Result = new ObjectResult(new ProblemDetails { Status = l_codigo, Detail = p_contexto.Exception.Message }) { StatusCode = l_codigo };
                p_contexto.ExceptionHandled = true;
            }
        }
    }
}
