using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Rsocial
{
    /// <summary>
    /// Caso de uso Rsocial. Actualiza una dirección de la razón social.
    /// </summary>
    public interface IRsocialActualizaDireccion
    {
        void Ejecuta(string p_rsocial_cod, string p_rsocdir_cod, JsonPatchOperacion[] p_peticion);
    }
}
