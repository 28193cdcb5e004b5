using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Rsocial;

#nullable enable

namespace Dalrazo.Api.Salesforce.Controladores.Rsocial
{
    /// <summary>
    /// <para>Datos de la nueva dirección.</para>
    /// </summary>
    [DataContract(Name = "RsocialCreaDireccionDireccion")]
    public class RsocialCreaDireccionDireccion
    {
        /// <summary>
        /// <para>Nombre de la dirección</para>
        /// </summary>
        [MaxLength(40)]
        public string? Rscodir_nom { get; set; }

        /// <summary>
        /// <para>Domicilio</para>
        /// </summary>
        [MaxLength(80)]
        public string? Dir { get; set; }

        /// <summary>
        /// <para>Código postal</para>
        /// </summary>
        [MaxLength(10)]
        public string? Cod_postal { get; set; }

        /// <summary>
        /// <para>Código ISO del país</para>
        /// </summary>
        [MaxLength(4)]
        public string? Iso_cod { get; set; }

        /// <summary>
        /// <para>Código de provincia</para>
        /// </summary>
        [MaxLength(4)]
        public string? Provi_cod { get; set; }

        /// <summary>
        /// <para>Código de población</para>
        /// </summary>
        [MaxLength(8)]
        public string? Poblac_cod { get; set; }

        /// <summary>
        /// <para>Nombre de la población</para>
        /// </summary>
        [MaxLength(40)]
        public string? Poblac_nom { get; set; }

        /// <summary>
        /// <para>Teléfono</para>
        /// </summary>
        [MaxLength(25)]
        public string? Telefonos { get; set; }

        /// <summary>
        /// <para>Fax</para>
        /// </summary>
        [MaxLength(25)]
        public string? Telefax { get; set; }

        /// <summary>
        /// <para>Correo electrónico</para>
        /// </summary>
        [MaxLength(100)]
        public string? E_mail { get; set; }

        /// <summary>
        /// <para>Código de gasto mínimo de envío</para>
        /// </summary>
        [MaxLength(4)]
        public string? Ggmenvio_cod { get; set; }
    }

    /// <summary>
    /// <para>Extensiones del MCU para el método de acción RsocialCreaDireccion</para>
    /// </summary>
    public static class RsocialCreaDireccionExtensiones
    {
        /// <summary>
        /// <para>Ejecuta el método de acción RsocialCreaDireccion con sintaxis de objeto</para>
        /// </summary>
        public static IRsocialCreaDireccion.Direccion Ejecuta(this IRsocialCreaDireccion p_casoDeUso, string p_rsocial_cod, RsocialCreaDireccionDireccion p_peticion)
        {
            // Arguments are matched by position, and every value is a string, so reordering
            // properties or parameters still compiles but sends values into the wrong slots. Keep
            // this order in step with the use case signature. Null properties are passed on
            // unchanged. The MaxLength limits are not checked here, only by any validation run on
            // the request beforehand. A null request throws NullReferenceException on the first
            // property read.
            return p_casoDeUso.Ejecuta(p_rsocial_cod, p_peticion.Rscodir_nom, p_peticion.Dir, p_peticion.Cod_postal, p_peticion.Iso_cod, p_peticion.Provi_cod, p_peticion.Poblac_cod, p_peticion.Poblac_nom, p_peticion.Telefonos, p_peticion.Telefax, p_peticion.E_mail, p_peticion.Ggmenvio_cod);
        }
    }
}
#nullable restore
