// Sustituto de la librería Dalrazo.Mvc del fabricante: solo los miembros que usa el módulo.
using System;
using System.Threading.Tasks;
using Dalrazo.Utilidades;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Dalrazo.Mvc.Binders
{
    /// <summary>
    /// Enlaza el miembro de <typeparamref name="T"/> cuyo valor de EnumMember o nombre coincide, sin distinguir mayúsculas.
    /// </summary>
    public class EnumBinder<T> : IModelBinder where T : struct, Enum
    {
        public Task BindModelAsync(ModelBindingContext p_contexto)
        {
            ValueProviderResult l_valor = p_contexto.ValueProvider.GetValue(p_contexto.ModelName);
            if (l_valor == ValueProviderResult.None)
            {
                return Task.CompletedTask;
            }

            p_contexto.ModelState.SetModelValue(p_contexto.ModelName, l_valor);
            if (Enumeradores.DeValorEnum(l_valor.FirstValue, out T l_miembro))
            {
                p_contexto.Result = ModelBindingResult.Success(l_miembro);
            }
            else
            {
                p_contexto.ModelState.TryAddModelError(p_contexto.ModelName, $"El valor '{l_valor.FirstValue}' no es válido.");
            }
            return Task.CompletedTask;
        }
    }
}
