/*
 * Defines the JSON body for creating a client address, its five-value address type enum, and the
 * bridge that turns both into a call on IClientesCreaDireccion. After the controller binds and
 * validates the body, the extension maps Tipo to the use-case enum. It passes the other fields
 * through unchanged and returns the use-case Direccion.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Salesforce.Abstracciones.CasosDeUso.Clientes;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Salesforce.Controladores.Clientes
{
    [DataContract(Name = "ClientesCreaDireccionDireccion")]
    public class ClientesCreaDireccionDireccion
    {
        /// <summary>
        /// Nullable so that an omitted tipo stays null and Required can flag it. A non-nullable
        /// enum would default to Soc, and Required would never fail on it.
        /// </summary>
        [Required]
        public TipoDireccion? Tipo { get; set; }
        
        [MaxLength(40)]
        public string Rscodir_nom { get; set; }
        
        [MaxLength(80)]
        public string Dir { get; set; }
        
        [MaxLength(10)]
        public string Cod_postal { get; set; }
        
        [MaxLength(4)]
        public string Iso_cod { get; set; }
        
        [MaxLength(4)]
        public string Provi_cod { get; set; }
        
        [MaxLength(8)]
        public string Poblac_cod { get; set; }
        
        [MaxLength(40)]
        public string Poblac_nom { get; set; }
        
        [MaxLength(25)]
        public string Telefonos { get; set; }
        
        [MaxLength(25)]
        public string Telefax { get; set; }
        
        [MaxLength(100)]
        public string E_mail { get; set; }
        
        [MaxLength(4)]
        public string Ggmenvio_cod { get; set; }
        
        /// <summary>
        /// The enum is bound through EnumBinder when it comes from route or query values. Its JSON
        /// form is governed by JsonStringEnumMemberConverter together with the EnumMember values
        /// below.
        /// </summary>
        [ModelBinder(typeof(EnumBinder<TipoDireccion>))]
        [JsonConverter(typeof(JsonStringEnumMemberConverter))]
        [DataContract(Name = "ClientesCreaDireccionDireccionTipoDireccion")]
        public enum TipoDireccion
        {
            [EnumMember(Value = "SOC")]
            [SuppressMessage("ReSharper", "InconsistentNaming")]
            Soc,

            [EnumMember(Value = "ENV")]
            [SuppressMessage("ReSharper", "InconsistentNaming")]
            Env,

            [EnumMember(Value = "FAC")]
            [SuppressMessage("ReSharper", "InconsistentNaming")]
            Fac,

            [EnumMember(Value = "PAG")]
            [SuppressMessage("ReSharper", "InconsistentNaming")]
            Pag,

            [EnumMember(Value = "COR")]
            [SuppressMessage("ReSharper", "InconsistentNaming")]
            Cor,
        }
        
        public class TipoDireccionExtensiones
        {
            /// <summary>
            /// Translates by member name into the use-case enum. Any value outside the five, such
            /// as (TipoDireccion)9, throws ParametrosIncorrectosException, so a new member needs a
            /// case here.
            /// </summary>
            public static IClientesCreaDireccion.TipoDireccion AModeloDeCasoDeUso
            (
                TipoDireccion p_valor
            ) {
                switch (p_valor)
                {
                    case TipoDireccion.Soc:
                        return IClientesCreaDireccion.TipoDireccion.Soc;
                    
                    case TipoDireccion.Env:
                        return IClientesCreaDireccion.TipoDireccion.Env;
                    
                    case TipoDireccion.Fac:
                        return IClientesCreaDireccion.TipoDireccion.Fac;
                    
                    case TipoDireccion.Pag:
                        return IClientesCreaDireccion.TipoDireccion.Pag;
                    
                    case TipoDireccion.Cor:
                        return IClientesCreaDireccion.TipoDireccion.Cor;
                    
                    default:
                        throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
                }
            }
        }
    }

    public static class ClientesCreaDireccionExtensiones
    {
        /// <summary>
        /// Relies on the model-state check the controller performs before calling it. Tipo.Value
        /// throws InvalidOperationException if Tipo is null.
        /// </summary>
        public static IClientesCreaDireccion.Direccion Ejecuta
        (
            this IClientesCreaDireccion p_casoDeUso,
            string p_empgrupo_cod,
            string p_emp_cod,
            int p_ggclipr_cod,
            ClientesCreaDireccionDireccion p_peticion
        ) {
            // Forwards the remaining fields in declaration order after the converted type. The
            // Direccion returned by the use case goes back to the controller to be wrapped.
            return p_casoDeUso.Ejecuta
            (
                p_empgrupo_cod,
                p_emp_cod,
                p_ggclipr_cod,
                ClientesCreaDireccionDireccion.TipoDireccionExtensiones.AModeloDeCasoDeUso(p_peticion.Tipo.Value),
                p_peticion.Rscodir_nom,
                p_peticion.Dir,
                p_peticion.Cod_postal,
                p_peticion.Iso_cod,
                p_peticion.Provi_cod,
                p_peticion.Poblac_cod,
                p_peticion.Poblac_nom,
                p_peticion.Telefonos,
                p_peticion.Telefax,
                p_peticion.E_mail,
                p_peticion.Ggmenvio_cod
            );
        }
    }
}
