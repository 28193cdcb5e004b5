using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Repositorios
{
    /// <summary>
    /// Operaciones JSON Patch sobre los campos de un registro.
    /// </summary>
    public static class ParcheJson
    {
        /// <summary>
        /// Convierte las operaciones en los valores nuevos de los campos: «replace» y «add» ponen el valor, «remove» lo deja nulo.
        /// Una ruta que no es uno de <paramref name="p_campos"/>, u otra operación, lanza <see cref="ParametrosIncorrectosException"/>.
        /// </summary>
        public static JsonObject Cambios(JsonPatchOperacion[] p_operaciones, params string[] p_campos)
        {
            JsonObject l_cambios = new();
            foreach (JsonPatchOperacion l_operacion in p_operaciones)
            {
                string l_campo = p_campos.FirstOrDefault(p_campo => l_operacion.Path == "/" + p_campo) ?? throw new ParametrosIncorrectosException();
                l_cambios[l_campo] = l_operacion.Op switch
                {
                    "replace" or "add" => JsonSerializer.SerializeToNode(l_operacion.Value),
                    "remove" => null,
                    _ => throw new ParametrosIncorrectosException(),
                };
            }

            return l_cambios;
        }
    }
}
