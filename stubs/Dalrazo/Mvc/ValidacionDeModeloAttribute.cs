// Sustituto de la librería Dalrazo.Mvc del fabricante: solo los miembros que usa el módulo.
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Dalrazo.Mvc.Atributos
{
    /// <summary>
    /// Responde 400 con el estado del modelo cuando este no es válido.
    /// </summary>
    public class ValidacionDeModeloAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext p_contexto)
        {
            if (!p_contexto.ModelState.IsValid)
            {
                p_contexto.Result = new BadRequestObjectResult(p_contexto.ModelState);
            }
        }
    }
}
